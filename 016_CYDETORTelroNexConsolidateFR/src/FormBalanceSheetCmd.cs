/*
 * Collects balance-sheet options for a consolidated financial report across several account books,
 * then previews, prints or exports the report to an Excel XML file. On load, InitForm reads the
 * ConsolidateProfile table from the second database setting and fills the company grid from it,
 * adding a Select flag and a bank-buy currency rate to each row. It then fills the comparison
 * formats and restores the saved "__$BS2" default criteria into the controls. The shared
 * BSReportOption in myOption is the hub: GenerateReport and the save-criteria handler copy the
 * controls into it, the load-criteria handler copies it back out, and GenerateReport pairs it with
 * a ReportOption for the factory and ReportBuilder. Module licence changes arrive through a
 * listener that InitForm registers and Dispose removes.
 */
#region Using directives
using System;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraReports.UI;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Consolidate;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.GL.FinancialReport;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.ConsolidateFR.Util;
using CYDETOR.TelroNex.GL.FinancialReport.Util;
using CYDETOR.TelroNex.GL.FinancialReport.Model;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.ImportExport;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Localization;
using static CYDETOR.TelroNex.Report.ReportTool;
using Filter = CYDETOR.TelroNex.SearchFilter.Filter;
using ReportFactory = CYDETOR.TelroNex.ConsolidateFR.Util.ReportFactory;
#endregion

namespace CYDETOR.TelroNex.ConsolidateFR {

    [SingleInstanceThreadForm]
    public class FormBalanceSheetCmd : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// Option object shared by all handlers. It is replaced wholesale by the saved default in
        /// InitForm or by a loaded criteria set, and is otherwise changed in place from the
        /// controls before each report or save.
        /// </summary>
        BSReportOption myOption;
        /// <summary>
        /// Formats for report type "B", added to comboBoxEditComparison in the same order, so a
        /// combo index doubles as an index into this array. SetModuleFeature rebuilds both together
        /// to keep them aligned.
        /// </summary>
        ReportFormat[] myReportFormats;
        /// <summary>
        /// These filter objects are handed to the project and department selectors in InitForm and
        /// read back in GenerateReport, which acts only on their Range or List types.
        /// </summary>
        Filter myProjectFilter;
        Filter myDepartmentFilter;
        /// <summary>
        /// Kept so Dispose can unregister the same delegate instance that was added to the module
        /// controller.
        /// </summary>
        ModuleControllerListenerDelegate myModuleDelegate;
        /// <summary>
        /// myDBSetting serves settings, currencies, lookups and saved criteria. myDBSetting2
        /// supplies the ConsolidateProfile list and the licence check. Both go to the report
        /// factory and the builder.
        /// </summary>
        DBSetting myDBSetting;
        DBSetting myDBSetting2;
        /// <summary>
        /// Read once from the registry in the constructor. It selects the newer title wording and
        /// is passed to every BSReportOption created here.
        /// </summary>
        bool myUseNewFRSFormat = false;

        protected GeneralSetting myGeneralSetting;
        protected ModuleControl myModuleControl;

        #region Constructor & Destructor
        /// <summary>
        /// Only reads settings and sets defaults; data loading waits until the Load event runs
        /// InitForm. myOption starts as a fresh BSReportOption and stays that way unless a saved
        /// default is found.
        /// </summary>
        public FormBalanceSheetCmd(DBSetting dbSetting, DBSetting dbSetting2) {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myDBSetting2 = dbSetting2;
            myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            myModuleControl = LicenseControl.ModuleControl.GetOrCreate(dbSetting);
            DBRegistry reg = DBRegistry.Create(myDBSetting);
            myUseNewFRSFormat = reg.GetBoolean(new RegistryID.Misc.UseNewFRSFormat());
            memoEdit1.SetDBSetting(myDBSetting);
            myOption = new BSReportOption(myDBSetting, myUseNewFRSFormat);
            Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Balance_Sheet_Statement.htm");

            // Use the 2015 FRS wording for the balance sheet title
            if (System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en" && myUseNewFRSFormat) {
                // The window caption and the header get the same text; the title 2 default keeps
                // its #EndDate token.
                this.Text = this.panelHeader1.Header = "Statement of Financial Position";
                this.textEditTitle2.Text = "Statement of Financial Position As At #EndDate";
            }
        }
        #endregion


        #region Init & Clean Up
        /// <summary>
        /// Runs from the Load event before InitFormControls. A DataAccessException anywhere in it
        /// skips the remaining setup, shows the message and closes the form.
        /// </summary>
        void InitForm() {
            try {
                DataTable dtList = myDBSetting2.GetDataTable("SELECT * FROM ConsolidateProfile", true);
                // Select and CurrencyRate are not columns of ConsolidateProfile. They exist only
                // in this in-memory table, bound to the grid's check column and rate column.
                dtList.Columns.Add("Select", typeof(bool));
                dtList.Columns.Add("CurrencyRate", typeof(decimal));
                // Set to false up front so that the (bool) casts in GenerateReport and the save
                // handler read a value rather than DBNull for rows the user never touched.
                foreach (DataRow row in dtList.Rows)
                    row["Select"] = false;

                #region Currency Rate
                string localCurrencyCode = "";
                Currency cur = Currency.Create(myDBSetting);
                // For a profile that uses a live database, the stored currency code is replaced by
                // that database's local currency code before the rate lookup. Other profiles keep
                // their stored CurrencyCode.
                foreach (DataRow row in dtList.Rows) {
                    Consolidate.ConsolidateProfile profile = new Consolidate.ConsolidateProfile(myDBSetting2, CYDETOR.Data.Convert.ToInt64(row["AccountBookKey"]));
                    if (profile.UseLiveDB) {
                        localCurrencyCode = DBRegistry.Create(profile.LiveDBSetting).GetString(new LocalCurrencyCode());
                        row["CurrencyCode"] = localCurrencyCode;
                    }
                    // Today's bank buy rate is used, not one tied to the report date. Setting
                    // lookUpEditCurrencyCode further down fires its change handler, which turns
                    // these into ratios against the chosen currency.
                    row["CurrencyRate"] = cur.GetBankBuyRate(row["CurrencyCode"].ToString(), DateTime.Today);
                }
                #endregion

                // Marks the filled-in values as unchanged, so the table starts with no pending
                // edits.
                dtList.AcceptChanges();
                gridControlCompany.DataSource = dtList;

                // Items are appended here without clearing. SetModuleFeature, called a few steps
                // later, clears and refills them, so only one copy remains.
                myReportFormats = CYDETOR.TelroNex.ConsolidateFR.Util.ReportFactory.GetReportFormat(myDBSetting, "B");
                for (int i = 0; i < myReportFormats.Length; i++)
                    comboBoxEditComparison.Properties.Items.Add(myReportFormats[i].Description);
                // Selecting index 0 raises comboBoxEditComparison_EditValueChanged, which lays out
                // the period and list controls for the first format. This requires at least one
                // format to be returned.
                comboBoxEditComparison.SelectedIndex = 0;

                dateEdit1.EditValue = DateTime.Today;

                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder.BuildLookupEdit(lookUpEditCurrencyCode.Properties, myDBSetting);
                // Assigning the edit value triggers lookUpEditCurrencyCode_EditValueChanged, which
                // recomputes every CurrencyRate relative to the local currency.
                lookUpEditCurrencyCode.EditValue = myGeneralSetting.LocalCurrencyCode;

                myProjectFilter = new Filter("", "", "", FilterControlType.ProjectNo);
                ucProjectSelector1.Initialize(myDBSetting, myProjectFilter);
                myDepartmentFilter = new Filter("", "", "", FilterControlType.Department);
                ucDepartmentSelector1.Initialize(myDBSetting, myDepartmentFilter);

                XtraUtils.FormControlUtil util = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting, false);
                util.SetupRepositoryItem(dateEdit1.Properties, "Date2");
                util.InitControls(this);

                // The current module state is applied once directly, then changes are followed by
                // a listener. The listener goes through SetModuleFeatureInvoke, which uses Invoke
                // to move the call onto the form's thread.
                SetModuleFeature(myModuleControl.ModuleController);
                myModuleDelegate = new ModuleControllerListenerDelegate(SetModuleFeatureInvoke);
                myModuleControl.ModuleController.AddListener(myModuleDelegate);

                // Title 2 from a fresh default option is shown even when no saved criteria exist.
                // Saved titles overwrite it only under the registry check further down.
                BSReportOption defaultOption = new BSReportOption(myDBSetting, myUseNewFRSFormat);
                textEditTitle2.Text = defaultOption.Title2;

                // Loads the saved default criteria for key "__$BS2", the same key given to
                // FormAdvancedOptions. A null result or anything other than a BSReportOption
                // leaves myOption as the constructor created it.
                BaseReportOption criteria = FRDBUtil.Create(myDBSetting).GetCriteria("__$BS2", "Default");
                if (criteria is BSReportOption) {
                    myOption = (BSReportOption)criteria;
                    // Zero is treated as unset here: a saved set with AccountIndent 0 and
                    // RowHeight 0 comes back as 4 and 38.
                    if (myOption.AccountIndent == 0) myOption.AccountIndent = 4;
                    if (myOption.RowHeight == 0) myOption.RowHeight = 38;

                    // Matches by code, not by position, so the saved format is found wherever it
                    // sits in the list. If no code matches, the selection stays at index 0.
                    for (int i = 0; i < myReportFormats.Length; i++) {
                        if (myOption.ReportFormat == myReportFormats[i].Code) {
                            comboBoxEditComparison.SelectedIndex = i;
                            break;
                        }
                    }

                    // A null Notes value is shown as empty text in the memo.
                    if (myOption.Notes != null)
                        memoEdit1.EditValue = myOption.Notes;
                    else
                        memoEdit1.EditValue = "";

                    checkEditShowAccNo.Checked = myOption.ShowAccNo;
                    checkEditShowZero.Checked = myOption.ShowZeroBalance;
                    checkEdit2ndDesc.Checked = myOption.Use2ndDescription;
                    checkEditWithPercent.Checked = myOption.WithPercent;
                    spinEditAccountLevel.Text = myOption.AccountLevel.ToString();
                    // Periods is written after the format is selected because the format change
                    // handler resets spinEditNumber to 1.
                    spinEditNumber.Text = myOption.Periods.ToString();
                    spinEditDebtorLevel.Text = myOption.DebtorLevel.ToString();
                    spinEditCreditorLevel.Text = myOption.CreditorLevel.ToString();
                    checkEditShowParentAccAmount.Checked = myOption.ShowAmountInParentAcc;
                    checkEditUseAccountGroupLevel.Checked = myOption.UseAccountGroupLevel;
                    checkEditSortByAccDesc.Checked = myOption.SortByAccDescription;
                    checkEditOldCalcForMonthCol.Checked = myOption.UseOldCalcForMonthCol;

                    // Items are matched on the first column of their bound row and ticked when it
                    // equals a saved entry, otherwise unticked. When no list is bound, ItemCount
                    // is 0 and the loop does nothing.
                    for (int i = 0; i < checkedListBox.ItemCount; i++) {
                        object projOrDeptNo = ((DataRowView)checkedListBox.GetItem(i))[0];

                        bool checkStatus = false;
                        for (int j = 0; j < myOption.ProjOrDeptList.Count; j++) {
                            if (myOption.ProjOrDeptList[j].Equals(projOrDeptNo)) {
                                checkedListBox.SetItemChecked(i, true);
                                checkStatus = true;
                                break;
                            }
                        }
                        if (!checkStatus)
                            checkedListBox.SetItemChecked(i, false);
                    }

                    checkEditAscending.Checked = myOption.Ascending;

                    // Saved titles replace the defaults only when the registry value under this
                    // numeric id reads "True". Otherwise title 2 keeps the default set above.
                    if (DBRegistry.Create(myDBSetting).GetValue(252533, false.ToString()).ToString() == "True") {
                        this.textEditTitle1.Text = myOption.Title1;
                        this.textEditTitle2.Text = myOption.Title2;
                    }
                }

                if (criteria == null) {
                    this.checkEditOldCalcForMonthCol.Checked = myOption.UseOldCalcForMonthCol;
                }
            }
            catch (DataAccessException ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
                Close();
            }
        }

        /// <summary>
        /// Listener callback. Invoke runs SetModuleFeature synchronously on the thread that owns
        /// the form's controls.
        /// </summary>
        void SetModuleFeatureInvoke(ModuleController controller) {
            base.Invoke(new ModuleControllerListenerDelegate(SetModuleFeature), new object[] { controller });
        }

        /// <summary>
        /// Shows the currency, project and department inputs only for enabled modules, then
        /// rebuilds the format list so that the combo items and myReportFormats stay index-aligned.
        /// Clearing the items and selecting index 0 runs the format handler again, so a module
        /// change returns the selection to the first format.
        /// </summary>
        void SetModuleFeature(ModuleController controller) {
            labelCurrency.Visible = lookUpEditCurrencyCode.Visible = controller.MultiCurrency.Enable;
            labelProject.Visible = ucProjectSelector1.Visible = controller.Project.Enable;
            labelDepartment.Visible = ucDepartmentSelector1.Visible = controller.Department.Enable;

            myReportFormats = CYDETOR.TelroNex.ConsolidateFR.Util.ReportFactory.GetReportFormat(myDBSetting, "B");
            comboBoxEditComparison.Properties.Items.Clear();
            for (int i = 0; i < myReportFormats.Length; i++)
                comboBoxEditComparison.Properties.Items.Add(myReportFormats[i].Description);
            comboBoxEditComparison.SelectedIndex = 0;
        }
        #endregion



        #region Private Methods
        /// <summary>
        /// Copies every control into myOption and builds a ReportOption for currency, date, the
        /// company table and the dimensions. Both go to the report factory, and the resulting
        /// context goes to ReportBuilder. The trial flag is only stamped onto the finished model.
        /// int.Parse reads the spin editors, which the designer limits to integers.
        /// </summary>
        ReportModel GenerateReport(bool trial) {
            myOption.Title1 = textEditTitle1.Text;
            myOption.Title2 = textEditTitle2.Text;

            // Check if auto-updated title needed
            if (checkEdit2ndDesc.Checked) {
                FRCustomText cText = new FRCustomText(myDBSetting);
                string title = cText.GetText2("BS_TITLE",
                    Localizer.GetString(FinancialReportStringId.BS_TITLE));
                // Use the 2015 FRS wording for the balance sheet title
                if (System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en" && myUseNewFRSFormat) {
                    title = cText.GetText2("BS_TITLE2",
                        Localizer.GetString(FinancialReportStringId.BS_TITLE2));
                }

                // Only update title 2, not title 1
                myOption.Title2 = title;
            }

            // A null memo leaves the earlier Notes value in myOption in place instead of clearing
            // it.
            if (memoEdit1.EditValue != null)
                myOption.Notes = memoEdit1.EditValue.ToString();

            myOption.ShowAccNo = checkEditShowAccNo.Checked;
            myOption.ShowZeroBalance = checkEditShowZero.Checked;
            myOption.Use2ndDescription = checkEdit2ndDesc.Checked;
            myOption.Periods = int.Parse(spinEditNumber.Text);
            myOption.Ascending = checkEditAscending.Checked;

            // Rebuilt from scratch so that entries from an earlier run do not linger. Column 0 of
            // each bound row is the value stored.
            myOption.ProjOrDeptList.Clear();
            for (int i = 0; i < checkedListBox.ItemCount; i++) {
                if (checkedListBox.GetItemChecked(i) == true) {
                    myOption.ProjOrDeptList.Add(((System.Data.DataRowView)checkedListBox.GetItem(i))[0]);
                }
            }

            // SelectedIndex indexes myReportFormats directly, which holds because the combo was
            // filled from that array in the same order.
            myOption.ReportFormat = myReportFormats[comboBoxEditComparison.SelectedIndex].Code;
            myOption.WithPercent = checkEditWithPercent.Checked;
            myOption.AccountLevel = int.Parse(spinEditAccountLevel.Text);
            myOption.DebtorLevel = int.Parse(spinEditDebtorLevel.Text);
            myOption.CreditorLevel = int.Parse(spinEditCreditorLevel.Text);
            myOption.ShowAmountInParentAcc = checkEditShowParentAccAmount.Checked;
            myOption.UseAccountGroupLevel = checkEditUseAccountGroupLevel.Checked;
            myOption.SortByAccDescription = checkEditSortByAccDesc.Checked;
            myOption.UseOldCalcForMonthCol = checkEditOldCalcForMonthCol.Checked;

            // The company selection is read from the grid's own DataTable, so ticks and any edited
            // CurrencyRate values come through. The whole table, not just the ticked rows, is also
            // passed as ConsolidationProfileTable.
            DataTable dtList = (DataTable)gridControlCompany.DataSource;
            myOption.AccountBookKeys.Clear();
            foreach (DataRow row in dtList.Rows) {
                if ((bool)row["Select"])
                    myOption.AccountBookKeys.Add(row["AccountBookKey"]);
            }

            ReportOption option = new ReportOption(myDBSetting);
            // Sends the lookup's display Text, not its EditValue.
            option.CurrencyCode = this.lookUpEditCurrencyCode.Text;
            option.ConsolidationProfileTable = dtList;
            option.Date = dateEdit1.DateTime;

            // Only the Range and List filter types are copied; any other type leaves the dimension
            // at its ReportOption default. For List, each entry is added in turn: a list of three
            // projects gives three Add calls.
            if (myProjectFilter.Type == CYDETOR.TelroNex.SearchFilter.FilterType.Range) {
                option.Project.Type = DimensionType.Range;
                option.Project.From = myProjectFilter.From;
                option.Project.To = myProjectFilter.To;
            } else if (myProjectFilter.Type == CYDETOR.TelroNex.SearchFilter.FilterType.List) {
                option.Project.Type = DimensionType.List;
                for (int i = 0; i < myProjectFilter.Count; i++)
                    option.Project.Add(myProjectFilter[i]);
            }

            if (myDepartmentFilter.Type == CYDETOR.TelroNex.SearchFilter.FilterType.Range) {
                option.Department.Type = DimensionType.Range;
                option.Department.From = myDepartmentFilter.From;
                option.Department.To = myDepartmentFilter.To;
            } else if (myDepartmentFilter.Type == CYDETOR.TelroNex.SearchFilter.FilterType.List) {
                option.Department.Type = DimensionType.List;
                for (int i = 0; i < myDepartmentFilter.Count; i++)
                    option.Department.Add(myDepartmentFilter[i]);
            }

            var context = new ReportFactory(myDBSetting, myDBSetting2).CreateBalanceSheetReport(myOption, option);

            // UseOldCalcForMonthCol is passed inverted, so ticking the old-calculation box passes
            // false to the builder.
            ReportModel model = new ReportBuilder(myDBSetting, myDBSetting2).GenerateReport(context, option,
                !myOption.UseOldCalcForMonthCol);

            model.TrialVersion = trial;

            return model;
        }
        #endregion


        #region Private Event Handlers
        /// <summary>
        /// Refreshes the currency lookup every time the form is activated, so it picks up changes
        /// to the currency list. A data error is shown, but the form stays open.
        /// </summary>
        private void FormBalanceSheetCmd_Activated(object sender, EventArgs e) {
            try {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder.Refresh(lookUpEditCurrencyCode.Properties);
            }
            catch (DataAccessException ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// KeyPreview is set in the designer, so Escape reaches this handler and closes the form
        /// even when a child control has focus.
        /// </summary>
        private void FormBalanceSheetCmd_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Escape) 
                Close();
        }

        /// <summary>
        /// Order matters: InitForm binds the data and sets up the controls first, and
        /// InitFormControls then runs a second pass with the CurrencyRate field registered.
        /// </summary>
        private void FormBalanceSheetCmd_Load(object sender, EventArgs e) {
            InitForm();
            InitFormControls();
        }

        private void InitFormControls() {
            XtraUtils.FormControlUtil formUtil = new XtraUtils.FormControlUtil(myDBSetting);
            formUtil.AddField("CurrencyRate", "CurrencyRate");
            formUtil.InitControls(this);
        }

        /// <summary>
        /// The rate cell is locked when the focused row's currency equals the chosen report
        /// currency, because that row's ratio is the base, normally 1 after the division in the
        /// currency handler. Other rows stay editable. When the row has a null currency code, the
        /// setting is left as it was.
        /// </summary>
        private void gridViewCompany_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e) {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (view == null) return;

            if (view.FocusedColumn.Name == "gridColumnCurrencyRate" && view.GetFocusedRowCellValue("CurrencyCode") != null) {
                if (lookUpEditCurrencyCode.EditValue.ToString() == view.GetFocusedRowCellValue("CurrencyCode").ToString()) {
                    view.FocusedColumn.OptionsColumn.AllowEdit = false;
                } else {
                    view.FocusedColumn.OptionsColumn.AllowEdit = true;
                }
            }
        }

        /// <summary>
        /// Applies the same rule when the focused row changes. Both handlers are needed because
        /// AllowEdit belongs to the column and must follow whichever row is current.
        /// </summary>
        private void gridViewCompany_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (view == null) return;

            if (view.FocusedColumn.Name == "gridColumnCurrencyRate" && view.GetFocusedRowCellValue("CurrencyCode") != null) {
                if (lookUpEditCurrencyCode.EditValue.ToString() == view.GetFocusedRowCellValue("CurrencyCode").ToString()) {
                    view.FocusedColumn.OptionsColumn.AllowEdit = false;
                } else {
                    view.FocusedColumn.OptionsColumn.AllowEdit = true;
                }
            }
        }

        /// <summary>
        /// Recomputes each company's rate as its bank buy rate divided by the chosen currency's
        /// rate, both taken for today. For example, a company rate of 3.2 and a chosen rate of 4.0
        /// give 0.8. A chosen rate of zero divides by 1, which leaves the raw rates.
        /// </summary>
        private void lookUpEditCurrencyCode_EditValueChanged(object sender, EventArgs e) {
            // The edit value is null when the lookup is cleared; no recompute happens then.
            if (lookUpEditCurrencyCode.EditValue == null)
                return;
            Currency cur = Currency.Create(myDBSetting);
            string baseCurrencyCode = lookUpEditCurrencyCode.EditValue.ToString();
            decimal baseCurrencyRate = cur.GetBankBuyRate(baseCurrencyCode, DateTime.Today);
            DataTable dtList = (DataTable)gridControlCompany.DataSource;

            foreach (DataRow row in dtList.Rows)
                row["CurrencyRate"] = cur.GetBankBuyRate(row["CurrencyCode"].ToString(), DateTime.Today)
                    / (baseCurrencyRate == 0 ? 1 : baseCurrencyRate);

            // After the change tracking is accepted, the focus handler is called by hand so that
            // the rate column's edit lock matches the new currency.
            dtList.AcceptChanges();
            gridControlCompany.DataSource = dtList;
            gridViewCompany_FocusedRowChanged(this.gridViewCompany, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(this.gridViewCompany.FocusedRowHandle, this.gridViewCompany.FocusedRowHandle));
        }

        /// <summary>
        /// Shows the controls each format needs. Month, year and quarter formats get a period count
        /// and the ascending option, Custom gets the edit-columns button, and project or department
        /// formats load a checklist. Each branch that shows the period spinner resets it to 1.
        /// </summary>
        private void comboBoxEditComparison_EditValueChanged(object sender, EventArgs e) {
            int index = comboBoxEditComparison.SelectedIndex;
            // Codes are compared as literal strings. A code not named in any branch falls through
            // to the last branch, which hides both the period controls and the checklist.
            string rfCode = myReportFormats[index].Code;

            if (rfCode == "MM" || rfCode == "YMM" || rfCode == "BB" || rfCode == "YBBB") {
                labelNumber.Text = Localizer.GetString(FinancialReportStringId.NumberOfMonths);
                spinEditNumber.EditValue = 1;
                labelNumber.Visible = spinEditNumber.Visible = checkEditAscending.Visible = true;
                checkedListBox.Visible = false;
                this.checkAllButton.Visible = this.uncheckAllButton.Visible = false;
                this.simpleButtonEditColumns.Visible = false;
            } else if (rfCode == "YY") {
                labelNumber.Text = Localizer.GetString(FinancialReportStringId.NumberOfYears);
                spinEditNumber.EditValue = 1;
                labelNumber.Visible = spinEditNumber.Visible = checkEditAscending.Visible = true;
                checkedListBox.Visible = false;
                this.checkAllButton.Visible = this.uncheckAllButton.Visible = false;
                this.simpleButtonEditColumns.Visible = false;
            } else if (rfCode == "QQ" || rfCode == "YQQ") {
                labelNumber.Text = Localizer.GetString(FinancialReportStringId.NumberOfQuarters);
                spinEditNumber.EditValue = 1;
                labelNumber.Visible = spinEditNumber.Visible = checkEditAscending.Visible = true;
                checkedListBox.Visible = false;
                this.checkAllButton.Visible = this.uncheckAllButton.Visible = false;
                this.simpleButtonEditColumns.Visible = false;
            } else if (rfCode == "Custom") {
                labelNumber.Visible = spinEditNumber.Visible = checkEditAscending.Visible = false;
                checkedListBox.Visible = false;
                this.simpleButtonEditColumns.Visible = true;
                this.checkAllButton.Visible = this.uncheckAllButton.Visible = false;
            } else {
                labelNumber.Visible = spinEditNumber.Visible = checkEditAscending.Visible = false;
                this.simpleButtonEditColumns.Visible = false;

                // PY and PM bind the project list, and DY and DM bind the department list, both
                // from DataHelper. Each new table gets a Select column to serve as the checklist's
                // ValueMember.
                try {
                    if (rfCode == "PY" || rfCode == "PM") {
                        DataTable dtList = DataHelper.Create(myDBSetting, myDBSetting2).GetProjects();
                        dtList.Columns.Add("Select", typeof(bool));
                        checkedListBox.DataSource = dtList;
                        checkedListBox.Visible = true;
                        this.checkAllButton.Visible = this.uncheckAllButton.Visible = true;
                    } else if (rfCode == "DY" || rfCode == "DM") {
                        DataTable dtList = DataHelper.Create(myDBSetting, myDBSetting2).GetDepartments();
                        dtList.Columns.Add("Select", typeof(bool));
                        checkedListBox.DataSource = dtList;
                        checkedListBox.Visible = true;
                        this.checkAllButton.Visible = this.uncheckAllButton.Visible = true;
                    } else {
                        checkedListBox.Visible = false;
                        this.checkAllButton.Visible = this.uncheckAllButton.Visible = false;
                    }
                }
                catch (DataAccessException ex) {
                    // On a data error, the controls already hidden in this branch stay hidden and
                    // the checklist keeps its earlier source.
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }
        }

        /// <summary>
        /// Replaces myOption with the saved set chosen under key "B2" and pushes it back into the
        /// controls. A cancelled dialog or an option that is not a BSReportOption changes nothing.
        /// </summary>
        private void linkLabelLoadCriteria_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            using (FormLoadCriteria form = new FormLoadCriteria("B2", myDBSetting)) {
                if (form.ShowDialog() == DialogResult.OK) {
                    BSReportOption option = form.Option as BSReportOption;
                    if (option == null) return;

                    myOption = option;

                    // The format is selected first because the format handler resets the period
                    // spinner and rebinds the checklist. The later steps then restore Periods and
                    // the ticks onto the new list.
                    for (int i = 0; i < myReportFormats.Length; i++) {
                        if (myOption.ReportFormat == myReportFormats[i].Code) {
                            comboBoxEditComparison.SelectedIndex = i;
                            break;
                        }
                    }
                    textEditTitle1.Text = myOption.Title1;
                    textEditTitle2.Text = myOption.Title2;
                    memoEdit1.EditValue = myOption.Notes;
                    checkEditShowAccNo.Checked = myOption.ShowAccNo;
                    checkEditShowZero.Checked = myOption.ShowZeroBalance;
                    checkEdit2ndDesc.Checked = myOption.Use2ndDescription;
                    checkEditWithPercent.Checked = myOption.WithPercent;
                    spinEditAccountLevel.Text = myOption.AccountLevel.ToString();
                    spinEditNumber.Text = myOption.Periods.ToString();
                    spinEditDebtorLevel.Text = myOption.DebtorLevel.ToString();
                    spinEditCreditorLevel.Text = myOption.CreditorLevel.ToString();
                    checkEditShowParentAccAmount.Checked = myOption.ShowAmountInParentAcc;
                    checkEditUseAccountGroupLevel.Checked = myOption.UseAccountGroupLevel;
                    checkEditSortByAccDesc.Checked = myOption.SortByAccDescription;
                    checkEditOldCalcForMonthCol.Checked = myOption.UseOldCalcForMonthCol;

                    for (int i = 0; i < checkedListBox.ItemCount; i++) {
                        object projOrDeptNo = ((DataRowView)checkedListBox.GetItem(i))[0];

                        bool checkStatus = false;
                        for (int j = 0; j < myOption.ProjOrDeptList.Count; j++) {
                            if (myOption.ProjOrDeptList[j].Equals(projOrDeptNo)) {
                                checkedListBox.SetItemChecked(i, true);
                                checkStatus = true;
                                break;
                            }
                        }
                        if (!checkStatus)
                            checkedListBox.SetItemChecked(i, false);
                    }

                    checkEditAscending.Checked = myOption.Ascending;

                    // Each company row is ticked exactly when its AccountBookKey is in the saved
                    // list. Saved keys with no matching row are ignored.
                    DataTable dtList = (DataTable)gridControlCompany.DataSource;
                    foreach (DataRow row in dtList.Rows) {
                        row["Select"] = myOption.AccountBookKeys.Contains(row["AccountBookKey"]);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the controls into myOption much as GenerateReport does, without the auto-updated
        /// title or the report-only ReportOption. FormSaveCriteria then stores the result under key
        /// "B2".
        /// </summary>
        private void linkLabelSaveCriteria_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            myOption.Title1 = textEditTitle1.Text;
            myOption.Title2 = textEditTitle2.Text;

            if (memoEdit1.EditValue != null)
                myOption.Notes = memoEdit1.EditValue.ToString();

            myOption.ShowAccNo = checkEditShowAccNo.Checked;
            myOption.ShowZeroBalance = checkEditShowZero.Checked;
            myOption.Use2ndDescription = checkEdit2ndDesc.Checked;
            myOption.Periods = int.Parse(spinEditNumber.Text);

            myOption.ProjOrDeptList.Clear();
            for (int i = 0; i < checkedListBox.ItemCount; i++) {
                if (checkedListBox.GetItemChecked(i) == true) {
                    myOption.ProjOrDeptList.Add(((System.Data.DataRowView)checkedListBox.GetItem(i))[0]);
                }
            }

            myOption.ReportFormat = myReportFormats[comboBoxEditComparison.SelectedIndex].Code;
            myOption.WithPercent = checkEditWithPercent.Checked;
            myOption.AccountLevel = int.Parse(spinEditAccountLevel.Text);
            myOption.DebtorLevel = int.Parse(spinEditDebtorLevel.Text);
            myOption.CreditorLevel = int.Parse(spinEditCreditorLevel.Text);
            myOption.ShowAmountInParentAcc = checkEditShowParentAccAmount.Checked;
            myOption.UseAccountGroupLevel = checkEditUseAccountGroupLevel.Checked;
            myOption.SortByAccDescription = checkEditSortByAccDesc.Checked;
            myOption.UseOldCalcForMonthCol = checkEditOldCalcForMonthCol.Checked;

            DataTable dtList = (DataTable)gridControlCompany.DataSource;
            myOption.AccountBookKeys.Clear();
            foreach (DataRow row in dtList.Rows) {
                if ((bool)row["Select"])
                    myOption.AccountBookKeys.Add(row["AccountBookKey"]);
            }

            using (FormSaveCriteria form = new FormSaveCriteria("B2", myOption, myDBSetting)) {
                form.ShowDialog();
            }
        }

        private void previewButton_Click(object sender, EventArgs e) {
            bool trial = false;
            // The licence is checked against the report date. If the module is unlicensed and the
            // trial flag comes back set, the report is refused. If it is unlicensed without that
            // flag, the report is still built, with TrialVersion set on the model.
            bool unlicensed = !FormMainMenu.CheckConsolidatedFRModule(myDBSetting2, dateEdit1.DateTime, ref trial);
            if (unlicensed) {
                if (trial) {
                    AppMessage.ShowMessage(this, Localizer.GetString(FinancialReportStringId.ShowMsg_LicenseExpired));
                    return;
                }
            }

            try {
                string reportTitle = Localizer.GetString(FinancialReportStringId.BalanceSheetStatement);
                ReportInfo info = new ReportInfo(reportTitle, "", "", "");
                // GenerateReport runs inside the try, so data-access and date-range errors raised
                // while building are shown as messages.
                DevExpress.XtraReports.UI.XtraReport report = XtraReportUtil.BuildReport(myDBSetting, GenerateReport(unlicensed));

                PrintFix printFix = new PrintFix(report, reportTitle, myDBSetting, null, "", info, false);

                // The global ribbon setting chooses the previewer, and ThreadForm creates it by
                // assembly-qualified name. The argument types listed must match a constructor of
                // that previewer, in the same order as the values.
                string previewerType;
                if (CYDETOR.TelroNex.Report.ReportTool.UseRibbonPreviewForm) {
                    previewerType = typeof(FormRibbonPreview).AssemblyQualifiedName;
                } else {
                    previewerType = typeof(FormPreview).AssemblyQualifiedName;
                }
                ThreadForm form = new ThreadForm(previewerType, new Type[] 
                    { typeof(DBSetting), typeof(DevExpress.XtraReports.UI.XtraReport), typeof(string), typeof(ReportInfo), typeof(BasicReportOption), typeof(PrintFix) }, 
                    new object[] { myDBSetting, report, reportTitle, info, new BasicReportOption(), printFix });
                form.Show();
            }
            catch (DataAccessException ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            catch (DateOutOfRangeException) {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(FinancialReportStringId.ErrorMsg_DateOutOfRange));
                return;
            }
        }

        private void printButton_Click(object sender, EventArgs e) {
            bool trial = false;
            bool unlicensed = !FormMainMenu.CheckConsolidatedFRModule(myDBSetting2, dateEdit1.DateTime, ref trial);
            if (unlicensed) {
                if (trial) {
                    AppMessage.ShowMessage(this, Localizer.GetString(FinancialReportStringId.ShowMsg_LicenseExpired));
                    return;
                }
            }

            try {
                string reportTitle = Localizer.GetString(FinancialReportStringId.BalanceSheetStatement);
                CYDETOR.TelroNex.Report.ReportInfo info = new CYDETOR.TelroNex.Report.ReportInfo(reportTitle, "", "", "");
                DevExpress.XtraReports.UI.XtraReport report = XtraReportUtil.BuildReport(
                    myDBSetting, GenerateReport(unlicensed));

                PrintFix printFix = new PrintFix(report, reportTitle, myDBSetting, null, "", info, true);

                report.PrintDialog();
            }
            catch (DataAccessException ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            catch (DateOutOfRangeException) {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(FinancialReportStringId.ErrorMsg_DateOutOfRange));
                return;
            }
        }

        private void exportButton_Click(object sender, EventArgs e) {
            bool trial = false;
            // Export is stricter than preview and print: any unlicensed state stops it, with one
            // message for the refused trial case and another for a plain trial.
            if (FormMainMenu.CheckConsolidatedFRModule(myDBSetting2, dateEdit1.DateTime, ref trial) == false) {
                if (trial) {
                    AppMessage.ShowMessage(this, Localizer.GetString(FinancialReportStringId.ShowMsg_LicenseExpired));
                    return;
                }

                // Just trial version
                AppMessage.ShowMessage(this, Localizer.GetString(FinancialReportStringId.ShowMsg_TrialVersionExport));
                return;
            }

            // The dialog is created before the try so that finally can dispose it whichever way
            // the try ends.
            FileDialog dlg = new SaveFileDialog();
            try {
                dlg.Title = Localizer.GetString(FinancialReportStringId.ExportToExcel);
                dlg.AddExtension = true;
                dlg.DefaultExt = "xml";
                dlg.Filter = "Excel File (*.xml)|*.xml";

                // The report is generated only after a file name is confirmed, and the filter
                // offers only .xml files.
                if (dlg.ShowDialog(this) == DialogResult.OK) {
                    // Always generated as non-trial, because reaching this point means the licence
                    // check passed.
                    ReportModel model = GenerateReport(false);
                    ExcelExportUtil.WriteExcelFile(dlg.FileName, model, "Report");
                }
            }
            catch (System.IO.IOException ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            catch (DataAccessException ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            catch (DateOutOfRangeException) {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(FinancialReportStringId.ErrorMsg_DateOutOfRange));
            }
            finally {
                dlg.Dispose();
            }
        }

        private void closeButton_Click(object sender, EventArgs e) {
            Close();
        }

        private void advancedOptionsButton_Click(object sender, EventArgs e) {
            // Receives myOption itself and the same "__$BS2" key that InitForm loads its default
            // from.
            using (FormAdvancedOptions form = new FormAdvancedOptions(myOption, "__$BS2", myDBSetting)) {
                form.ShowDialog(this);
            }
        }

        private void checkAllButton_Click(object sender, EventArgs e) {
            // Only the project and department formats bind items to the checklist; with nothing
            // bound, the loop does nothing.
            for (int i = 0; i < checkedListBox.ItemCount; i++) {
                checkedListBox.SetItemChecked(i, true);
            }
        }

        private void uncheckAllButton_Click(object sender, EventArgs e) {
            for (int i = 0; i < checkedListBox.ItemCount; i++) {
                checkedListBox.SetItemChecked(i, false);
            }
        }

        private void simpleButtonEditColumns_Click(object sender, EventArgs e) {
            // Receives the shared myOption, the same object that GenerateReport and the save
            // handler later fill and pass on.
            using (FormEditColumns form = new FormEditColumns(myOption, myDBSetting, myDBSetting2)) {
                form.ShowDialog(this);
            }
        }

        //20111205 - ADD DEFAULT NOTES
        private void setDefaultNotesButton_Click(object sender, EventArgs e) {
            // The memo is cleared first, and the template is inserted through SelectedText into
            // the now empty memo: two blank lines, the localized notes text, four line breaks, a
            // rule line and two more breaks.
            memoEdit1.EditValue = "";
            memoEdit1.SelectedText = Environment.NewLine + Environment.NewLine + Localizer.GetString(FinancialReportStringId.DefaultNotes) + Environment.NewLine + Environment.NewLine + Environment.NewLine + Environment.NewLine +
                "_____________________________" + Environment.NewLine + Environment.NewLine;
        }

        private void checkAllCompanyButton_Click(object sender, EventArgs e) {
            // Ticks go straight into the bound table's Select column, which GenerateReport and the
            // save handler read.
            DataTable dtList = (DataTable)gridControlCompany.DataSource;
            foreach (DataRow row in dtList.Rows) {
                row["Select"] = true;
            }
        }

        private void uncheckAllCompanyButton_Click(object sender, EventArgs e) {
            DataTable dtList = (DataTable)gridControlCompany.DataSource;
            foreach (DataRow row in dtList.Rows) {
                row["Select"] = false;
            }
        }

        private void barBtnSetAccountGroup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            using (FormSetAccountGroup form = new FormSetAccountGroup(myDBSetting, SetAccountGroupType.BalanceSheet)) {
                form.ShowDialog(this);
            }
        }

        private void barBtnSetCustomText_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            using (FormCustomText form = new FormCustomText("BS", myDBSetting)) {
                form.ShowDialog(this);
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Removes the module listener through the ModuleControl fetched for the same setting, and
        /// the delegate must be the instance added in InitForm. The delegate is still null if the
        /// form is disposed before InitForm reaches the listener step, and then nothing is removed.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (myModuleDelegate != null) {
                    LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
                }
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private CYDETOR.TelroNex.FilterUI.UCAllDepartmentsSelector ucDepartmentSelector1;
        private CYDETOR.TelroNex.FilterUI.UCAllProjectsSelector ucProjectSelector1;
        private CYDETOR.Controls.MemoEdit memoEdit1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barBtnSetAccountGroup;
        private DevExpress.XtraBars.BarButtonItem barBtnSetCustomText;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraEditors.CheckEdit checkEdit2ndDesc;
        private DevExpress.XtraEditors.CheckEdit checkEditAscending;
        private DevExpress.XtraEditors.CheckEdit checkEditShowAccNo;
        private DevExpress.XtraEditors.CheckEdit checkEditShowParentAccAmount;
        private DevExpress.XtraEditors.CheckEdit checkEditShowZero;
        private DevExpress.XtraEditors.CheckEdit checkEditSortByAccDesc;
        private DevExpress.XtraEditors.CheckEdit checkEditUseAccountGroupLevel;
        private DevExpress.XtraEditors.CheckEdit checkEditWithPercent;
        /// <summary>
        /// Displays the Description column and uses Select as its ValueMember. The code reads
        /// column 0 of each bound row as the project or department value.
        /// </summary>
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBox;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditComparison;
        private DevExpress.XtraEditors.DateEdit dateEdit1;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        /// <summary>
        /// Report currency. Its EditValue drives rate recalculation and the rate column's edit
        /// lock, while GenerateReport sends its Text.
        /// </summary>
        private DevExpress.XtraEditors.LookUpEdit lookUpEditCurrencyCode;
        private DevExpress.XtraEditors.PanelControl mainPanel;
        private DevExpress.XtraEditors.PanelControl panelButtons;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.SimpleButton advancedOptionsButton;
        private DevExpress.XtraEditors.SimpleButton checkAllButton;
        private DevExpress.XtraEditors.SimpleButton checkAllCompanyButton;
        private DevExpress.XtraEditors.SimpleButton closeButton;
        private DevExpress.XtraEditors.SimpleButton exportButton;
        private DevExpress.XtraEditors.SimpleButton previewButton;
        private DevExpress.XtraEditors.SimpleButton printButton;
        private DevExpress.XtraEditors.SimpleButton setDefaultNotesButton;
        private DevExpress.XtraEditors.SimpleButton simpleButtonEditColumns;
        private DevExpress.XtraEditors.SimpleButton uncheckAllButton;
        private DevExpress.XtraEditors.SimpleButton uncheckAllCompanyButton;
        private DevExpress.XtraEditors.SpinEdit spinEditAccountLevel;
        private DevExpress.XtraEditors.SpinEdit spinEditCreditorLevel;
        private DevExpress.XtraEditors.SpinEdit spinEditDebtorLevel;
        private DevExpress.XtraEditors.SpinEdit spinEditNumber;
        private DevExpress.XtraEditors.TextEdit textEditTitle1;
        private DevExpress.XtraEditors.TextEdit textEditTitle2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnRemark;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSelect;
        private DevExpress.XtraGrid.GridControl gridControlCompany;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewCompany;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label labelCurrency;
        private System.Windows.Forms.Label labelDepartment;
        private System.Windows.Forms.Label labelNumber;
        private System.Windows.Forms.Label labelProject;
        private System.Windows.Forms.LinkLabel linkLabelLoadCriteria;
        private System.Windows.Forms.LinkLabel linkLabelSaveCriteria;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCurrencyCode;
        /// <summary>
        /// The only grid column whose AllowEdit is switched at run time, by the two focus handlers.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCurrencyRate;
        private DevExpress.XtraEditors.CheckEdit checkEditOldCalcForMonthCol;

        /// <summary>
        /// Designer-generated layout. It applies resource-driven positions and captions, integer
        /// spin ranges (debtor and creditor levels 1 to 4, account level 1 to 20, periods 1 to 100)
        /// and a name sort on the company grid. It also wires every event handler above and enables
        /// KeyPreview for the Escape key.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBalanceSheetCmd));
            this.dateEdit1 = new DevExpress.XtraEditors.DateEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.textEditTitle1 = new DevExpress.XtraEditors.TextEdit();
            this.textEditTitle2 = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.previewButton = new DevExpress.XtraEditors.SimpleButton();
            this.printButton = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditShowZero = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit2ndDesc = new DevExpress.XtraEditors.CheckEdit();
            this.comboBoxEditComparison = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelNumber = new System.Windows.Forms.Label();
            this.lookUpEditCurrencyCode = new DevExpress.XtraEditors.LookUpEdit();
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
            this.exportButton = new DevExpress.XtraEditors.SimpleButton();
            this.labelCurrency = new System.Windows.Forms.Label();
            this.ucProjectSelector1 = new CYDETOR.TelroNex.FilterUI.UCAllProjectsSelector();
            this.ucDepartmentSelector1 = new CYDETOR.TelroNex.FilterUI.UCAllDepartmentsSelector();
            this.labelProject = new System.Windows.Forms.Label();
            this.labelDepartment = new System.Windows.Forms.Label();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.checkEditOldCalcForMonthCol = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditSortByAccDesc = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditUseAccountGroupLevel = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditShowParentAccAmount = new DevExpress.XtraEditors.CheckEdit();
            this.spinEditCreditorLevel = new DevExpress.XtraEditors.SpinEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.spinEditDebtorLevel = new DevExpress.XtraEditors.SpinEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.checkEditShowAccNo = new DevExpress.XtraEditors.CheckEdit();
            this.spinEditAccountLevel = new DevExpress.XtraEditors.SpinEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.checkEditWithPercent = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonEditColumns = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditAscending = new DevExpress.XtraEditors.CheckEdit();
            this.uncheckAllButton = new DevExpress.XtraEditors.SimpleButton();
            this.checkAllButton = new DevExpress.XtraEditors.SimpleButton();
            this.spinEditNumber = new DevExpress.XtraEditors.SpinEdit();
            this.checkedListBox = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.panelButtons = new DevExpress.XtraEditors.PanelControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnSetAccountGroup = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnSetCustomText = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.mainPanel = new DevExpress.XtraEditors.PanelControl();
            this.uncheckAllCompanyButton = new DevExpress.XtraEditors.SimpleButton();
            this.checkAllCompanyButton = new DevExpress.XtraEditors.SimpleButton();
            this.label3 = new System.Windows.Forms.Label();
            this.gridControlCompany = new DevExpress.XtraGrid.GridControl();
            this.gridViewCompany = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnSelect = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnRemark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.setDefaultNotesButton = new DevExpress.XtraEditors.SimpleButton();
            this.memoEdit1 = new CYDETOR.Controls.MemoEdit();
            this.linkLabelLoadCriteria = new System.Windows.Forms.LinkLabel();
            this.linkLabelSaveCriteria = new System.Windows.Forms.LinkLabel();
            this.advancedOptionsButton = new DevExpress.XtraEditors.SimpleButton();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTitle1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTitle2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowZero.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2ndDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditComparison.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCurrencyCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditOldCalcForMonthCol.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSortByAccDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseAccountGroupLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowParentAccAmount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditCreditorLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditDebtorLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditAccountLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditWithPercent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAscending.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).BeginInit();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlCompany)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCompany)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dateEdit1
            // 
            resources.ApplyResources(this.dateEdit1, "dateEdit1");
            this.dateEdit1.Name = "dateEdit1";
            this.dateEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdit1.Properties.Buttons"))))});
            this.dateEdit1.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdit1.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textEditTitle1
            // 
            resources.ApplyResources(this.textEditTitle1, "textEditTitle1");
            this.textEditTitle1.Name = "textEditTitle1";
            // 
            // textEditTitle2
            // 
            resources.ApplyResources(this.textEditTitle2, "textEditTitle2");
            this.textEditTitle2.Name = "textEditTitle2";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // previewButton
            // 
            resources.ApplyResources(this.previewButton, "previewButton");
            this.previewButton.Name = "previewButton";
            this.previewButton.Click += new System.EventHandler(this.previewButton_Click);
            // 
            // printButton
            // 
            resources.ApplyResources(this.printButton, "printButton");
            this.printButton.Name = "printButton";
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // checkEditShowZero
            // 
            resources.ApplyResources(this.checkEditShowZero, "checkEditShowZero");
            this.checkEditShowZero.Name = "checkEditShowZero";
            this.checkEditShowZero.Properties.Caption = resources.GetString("checkEditShowZero.Properties.Caption");
            // 
            // checkEdit2ndDesc
            // 
            resources.ApplyResources(this.checkEdit2ndDesc, "checkEdit2ndDesc");
            this.checkEdit2ndDesc.Name = "checkEdit2ndDesc";
            this.checkEdit2ndDesc.Properties.Caption = resources.GetString("checkEdit2ndDesc.Properties.Caption");
            // 
            // comboBoxEditComparison
            // 
            resources.ApplyResources(this.comboBoxEditComparison, "comboBoxEditComparison");
            this.comboBoxEditComparison.Name = "comboBoxEditComparison";
            this.comboBoxEditComparison.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditComparison.Properties.Buttons"))))});
            this.comboBoxEditComparison.Properties.DropDownRows = 10;
            this.comboBoxEditComparison.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditComparison.EditValueChanged += new System.EventHandler(this.comboBoxEditComparison_EditValueChanged);
            // 
            // labelNumber
            // 
            resources.ApplyResources(this.labelNumber, "labelNumber");
            this.labelNumber.Name = "labelNumber";
            // 
            // lookUpEditCurrencyCode
            // 
            resources.ApplyResources(this.lookUpEditCurrencyCode, "lookUpEditCurrencyCode");
            this.lookUpEditCurrencyCode.Name = "lookUpEditCurrencyCode";
            this.lookUpEditCurrencyCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditCurrencyCode.Properties.Buttons"))))});
            this.lookUpEditCurrencyCode.Properties.NullText = resources.GetString("lookUpEditCurrencyCode.Properties.NullText");
            this.lookUpEditCurrencyCode.EditValueChanged += new System.EventHandler(this.lookUpEditCurrencyCode_EditValueChanged);
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.Name = "closeButton";
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // exportButton
            // 
            resources.ApplyResources(this.exportButton, "exportButton");
            this.exportButton.Name = "exportButton";
            this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
            // 
            // labelCurrency
            // 
            resources.ApplyResources(this.labelCurrency, "labelCurrency");
            this.labelCurrency.Name = "labelCurrency";
            // 
            // ucProjectSelector1
            // 
            resources.ApplyResources(this.ucProjectSelector1, "ucProjectSelector1");
            this.ucProjectSelector1.Name = "ucProjectSelector1";
            // 
            // ucDepartmentSelector1
            // 
            resources.ApplyResources(this.ucDepartmentSelector1, "ucDepartmentSelector1");
            this.ucDepartmentSelector1.Name = "ucDepartmentSelector1";
            // 
            // labelProject
            // 
            resources.ApplyResources(this.labelProject, "labelProject");
            this.labelProject.Name = "labelProject";
            // 
            // labelDepartment
            // 
            resources.ApplyResources(this.labelDepartment, "labelDepartment");
            this.labelDepartment.Name = "labelDepartment";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkEditOldCalcForMonthCol);
            this.groupBox1.Controls.Add(this.checkEditSortByAccDesc);
            this.groupBox1.Controls.Add(this.checkEditUseAccountGroupLevel);
            this.groupBox1.Controls.Add(this.checkEditShowParentAccAmount);
            this.groupBox1.Controls.Add(this.spinEditCreditorLevel);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.spinEditDebtorLevel);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.checkEditShowZero);
            this.groupBox1.Controls.Add(this.checkEdit2ndDesc);
            this.groupBox1.Controls.Add(this.checkEditShowAccNo);
            this.groupBox1.Controls.Add(this.spinEditAccountLevel);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.checkEditWithPercent);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            // 
            // checkEditOldCalcForMonthCol
            // 
            resources.ApplyResources(this.checkEditOldCalcForMonthCol, "checkEditOldCalcForMonthCol");
            this.checkEditOldCalcForMonthCol.Name = "checkEditOldCalcForMonthCol";
            this.checkEditOldCalcForMonthCol.Properties.Caption = resources.GetString("checkEditOldCalcForMonthCol.Properties.Caption");
            // 
            // checkEditSortByAccDesc
            // 
            resources.ApplyResources(this.checkEditSortByAccDesc, "checkEditSortByAccDesc");
            this.checkEditSortByAccDesc.Name = "checkEditSortByAccDesc";
            this.checkEditSortByAccDesc.Properties.Caption = resources.GetString("checkEditSortByAccDesc.Properties.Caption");
            // 
            // checkEditUseAccountGroupLevel
            // 
            resources.ApplyResources(this.checkEditUseAccountGroupLevel, "checkEditUseAccountGroupLevel");
            this.checkEditUseAccountGroupLevel.Name = "checkEditUseAccountGroupLevel";
            this.checkEditUseAccountGroupLevel.Properties.Caption = resources.GetString("checkEditUseAccountGroupLevel.Properties.Caption");
            // 
            // checkEditShowParentAccAmount
            // 
            resources.ApplyResources(this.checkEditShowParentAccAmount, "checkEditShowParentAccAmount");
            this.checkEditShowParentAccAmount.Name = "checkEditShowParentAccAmount";
            this.checkEditShowParentAccAmount.Properties.Caption = resources.GetString("checkEditShowParentAccAmount.Properties.Caption");
            // 
            // spinEditCreditorLevel
            // 
            resources.ApplyResources(this.spinEditCreditorLevel, "spinEditCreditorLevel");
            this.spinEditCreditorLevel.Name = "spinEditCreditorLevel";
            this.spinEditCreditorLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditCreditorLevel.Properties.IsFloatValue = false;
            this.spinEditCreditorLevel.Properties.Mask.EditMask = resources.GetString("spinEditCreditorLevel.Properties.Mask.EditMask");
            this.spinEditCreditorLevel.Properties.MaxValue = new decimal(new int[] { 4, 0, 0, 0 });
            this.spinEditCreditorLevel.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // spinEditDebtorLevel
            // 
            resources.ApplyResources(this.spinEditDebtorLevel, "spinEditDebtorLevel");
            this.spinEditDebtorLevel.Name = "spinEditDebtorLevel";
            this.spinEditDebtorLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditDebtorLevel.Properties.IsFloatValue = false;
            this.spinEditDebtorLevel.Properties.Mask.EditMask = resources.GetString("spinEditDebtorLevel.Properties.Mask.EditMask");
            this.spinEditDebtorLevel.Properties.MaxValue = new decimal(new int[] { 4, 0, 0, 0 });
            this.spinEditDebtorLevel.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // checkEditShowAccNo
            // 
            resources.ApplyResources(this.checkEditShowAccNo, "checkEditShowAccNo");
            this.checkEditShowAccNo.Name = "checkEditShowAccNo";
            this.checkEditShowAccNo.Properties.Caption = resources.GetString("checkEditShowAccNo.Properties.Caption");
            // 
            // spinEditAccountLevel
            // 
            resources.ApplyResources(this.spinEditAccountLevel, "spinEditAccountLevel");
            this.spinEditAccountLevel.Name = "spinEditAccountLevel";
            this.spinEditAccountLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditAccountLevel.Properties.IsFloatValue = false;
            this.spinEditAccountLevel.Properties.Mask.EditMask = resources.GetString("spinEditAccountLevel.Properties.Mask.EditMask");
            this.spinEditAccountLevel.Properties.MaxValue = new decimal(new int[] { 20, 0, 0, 0 });
            this.spinEditAccountLevel.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // checkEditWithPercent
            // 
            resources.ApplyResources(this.checkEditWithPercent, "checkEditWithPercent");
            this.checkEditWithPercent.Name = "checkEditWithPercent";
            this.checkEditWithPercent.Properties.Caption = resources.GetString("checkEditWithPercent.Properties.Caption");
            // 
            // simpleButtonEditColumns
            // 
            resources.ApplyResources(this.simpleButtonEditColumns, "simpleButtonEditColumns");
            this.simpleButtonEditColumns.Name = "simpleButtonEditColumns";
            this.simpleButtonEditColumns.Click += new System.EventHandler(this.simpleButtonEditColumns_Click);
            // 
            // checkEditAscending
            // 
            resources.ApplyResources(this.checkEditAscending, "checkEditAscending");
            this.checkEditAscending.Name = "checkEditAscending";
            this.checkEditAscending.Properties.Caption = resources.GetString("checkEditAscending.Properties.Caption");
            // 
            // uncheckAllButton
            // 
            resources.ApplyResources(this.uncheckAllButton, "uncheckAllButton");
            this.uncheckAllButton.Name = "uncheckAllButton";
            this.uncheckAllButton.Click += new System.EventHandler(this.uncheckAllButton_Click);
            // 
            // checkAllButton
            // 
            resources.ApplyResources(this.checkAllButton, "checkAllButton");
            this.checkAllButton.Name = "checkAllButton";
            this.checkAllButton.Click += new System.EventHandler(this.checkAllButton_Click);
            // 
            // spinEditNumber
            // 
            resources.ApplyResources(this.spinEditNumber, "spinEditNumber");
            this.spinEditNumber.Name = "spinEditNumber";
            this.spinEditNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditNumber.Properties.IsFloatValue = false;
            this.spinEditNumber.Properties.Mask.EditMask = resources.GetString("spinEditNumber.Properties.Mask.EditMask");
            this.spinEditNumber.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            this.spinEditNumber.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // checkedListBox
            // 
            this.checkedListBox.DisplayMember = "Description";
            resources.ApplyResources(this.checkedListBox, "checkedListBox");
            this.checkedListBox.Name = "checkedListBox";
            this.checkedListBox.ValueMember = "Select";
            // 
            // panelButtons
            // 
            this.panelButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelButtons.Controls.Add(this.printButton);
            this.panelButtons.Controls.Add(this.closeButton);
            this.panelButtons.Controls.Add(this.previewButton);
            this.panelButtons.Controls.Add(this.exportButton);
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.Name = "panelButtons";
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
                this.barBtnSetAccountGroup,
                this.barBtnSetCustomText});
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
                new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.barBtnSetAccountGroup),
                new DevExpress.XtraBars.LinkPersistInfo(this.barBtnSetCustomText)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnSetAccountGroup
            // 
            resources.ApplyResources(this.barBtnSetAccountGroup, "barBtnSetAccountGroup");
            this.barBtnSetAccountGroup.Id = 1;
            this.barBtnSetAccountGroup.Name = "barBtnSetAccountGroup";
            this.barBtnSetAccountGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSetAccountGroup_ItemClick);
            // 
            // barBtnSetCustomText
            // 
            resources.ApplyResources(this.barBtnSetCustomText, "barBtnSetCustomText");
            this.barBtnSetCustomText.Id = 2;
            this.barBtnSetCustomText.Name = "barBtnSetCustomText";
            this.barBtnSetCustomText.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSetCustomText_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // mainPanel
            // 
            this.mainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mainPanel.Controls.Add(this.uncheckAllCompanyButton);
            this.mainPanel.Controls.Add(this.checkAllCompanyButton);
            this.mainPanel.Controls.Add(this.label3);
            this.mainPanel.Controls.Add(this.gridControlCompany);
            this.mainPanel.Controls.Add(this.xtraTabControl1);
            this.mainPanel.Controls.Add(this.linkLabelLoadCriteria);
            this.mainPanel.Controls.Add(this.linkLabelSaveCriteria);
            this.mainPanel.Controls.Add(this.advancedOptionsButton);
            this.mainPanel.Controls.Add(this.labelCurrency);
            this.mainPanel.Controls.Add(this.ucProjectSelector1);
            this.mainPanel.Controls.Add(this.ucDepartmentSelector1);
            this.mainPanel.Controls.Add(this.labelProject);
            this.mainPanel.Controls.Add(this.labelDepartment);
            this.mainPanel.Controls.Add(this.groupBox1);
            this.mainPanel.Controls.Add(this.dateEdit1);
            this.mainPanel.Controls.Add(this.lookUpEditCurrencyCode);
            this.mainPanel.Controls.Add(this.label1);
            this.mainPanel.Controls.Add(this.panelButtons);
            this.mainPanel.Controls.Add(this.textEditTitle2);
            this.mainPanel.Controls.Add(this.label2);
            this.mainPanel.Controls.Add(this.textEditTitle1);
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.Name = "mainPanel";
            // 
            // uncheckAllCompanyButton
            // 
            resources.ApplyResources(this.uncheckAllCompanyButton, "uncheckAllCompanyButton");
            this.uncheckAllCompanyButton.Name = "uncheckAllCompanyButton";
            this.uncheckAllCompanyButton.Click += new System.EventHandler(this.uncheckAllCompanyButton_Click);
            // 
            // checkAllCompanyButton
            // 
            resources.ApplyResources(this.checkAllCompanyButton, "checkAllCompanyButton");
            this.checkAllCompanyButton.Name = "checkAllCompanyButton";
            this.checkAllCompanyButton.Click += new System.EventHandler(this.checkAllCompanyButton_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // gridControlCompany
            // 
            resources.ApplyResources(this.gridControlCompany, "gridControlCompany");
            this.gridControlCompany.MainView = this.gridViewCompany;
            this.gridControlCompany.Name = "gridControlCompany";
            this.gridControlCompany.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
                this.repositoryItemCheckEdit1});
            this.gridControlCompany.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                this.gridViewCompany,
                this.gridView2});
            // 
            // gridViewCompany
            // 
            this.gridViewCompany.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                this.gridColumnSelect,
                this.gridColumnCompanyName,
                this.gridColumnRemark,
                this.gridColumnCurrencyCode,
                this.gridColumnCurrencyRate});
            this.gridViewCompany.GridControl = this.gridControlCompany;
            this.gridViewCompany.Name = "gridViewCompany";
            this.gridViewCompany.OptionsView.ShowGroupPanel = false;
            this.gridViewCompany.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
                new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnCompanyName, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridViewCompany.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewCompany_FocusedRowChanged);
            this.gridViewCompany.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gridViewCompany_FocusedColumnChanged);
            // 
            // gridColumnSelect
            // 
            this.gridColumnSelect.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumnSelect.FieldName = "Select";
            this.gridColumnSelect.Name = "gridColumnSelect";
            this.gridColumnSelect.OptionsColumn.AllowMove = false;
            this.gridColumnSelect.OptionsColumn.AllowSize = false;
            this.gridColumnSelect.OptionsColumn.FixedWidth = true;
            resources.ApplyResources(this.gridColumnSelect, "gridColumnSelect");
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // gridColumnCompanyName
            // 
            resources.ApplyResources(this.gridColumnCompanyName, "gridColumnCompanyName");
            this.gridColumnCompanyName.FieldName = "CompanyName";
            this.gridColumnCompanyName.Name = "gridColumnCompanyName";
            this.gridColumnCompanyName.OptionsColumn.AllowEdit = false;
            // 
            // gridColumnRemark
            // 
            resources.ApplyResources(this.gridColumnRemark, "gridColumnRemark");
            this.gridColumnRemark.FieldName = "Remark";
            this.gridColumnRemark.Name = "gridColumnRemark";
            this.gridColumnRemark.OptionsColumn.AllowEdit = false;
            // 
            // gridColumnCurrencyCode
            // 
            resources.ApplyResources(this.gridColumnCurrencyCode, "gridColumnCurrencyCode");
            this.gridColumnCurrencyCode.FieldName = "CurrencyCode";
            this.gridColumnCurrencyCode.Name = "gridColumnCurrencyCode";
            this.gridColumnCurrencyCode.OptionsColumn.AllowEdit = false;
            // 
            // gridColumnCurrencyRate
            // 
            resources.ApplyResources(this.gridColumnCurrencyRate, "gridColumnCurrencyRate");
            this.gridColumnCurrencyRate.FieldName = "CurrencyRate";
            this.gridColumnCurrencyRate.Name = "gridColumnCurrencyRate";
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.gridControlCompany;
            this.gridView2.Name = "gridView2";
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
            this.xtraTabPage1.Controls.Add(this.simpleButtonEditColumns);
            this.xtraTabPage1.Controls.Add(this.checkEditAscending);
            this.xtraTabPage1.Controls.Add(this.comboBoxEditComparison);
            this.xtraTabPage1.Controls.Add(this.uncheckAllButton);
            this.xtraTabPage1.Controls.Add(this.checkedListBox);
            this.xtraTabPage1.Controls.Add(this.checkAllButton);
            this.xtraTabPage1.Controls.Add(this.spinEditNumber);
            this.xtraTabPage1.Controls.Add(this.labelNumber);
            this.xtraTabPage1.Name = "xtraTabPage1";
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.setDefaultNotesButton);
            this.xtraTabPage2.Controls.Add(this.memoEdit1);
            this.xtraTabPage2.Name = "xtraTabPage2";
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            // 
            // setDefaultNotesButton
            // 
            resources.ApplyResources(this.setDefaultNotesButton, "setDefaultNotesButton");
            this.setDefaultNotesButton.Name = "setDefaultNotesButton";
            this.setDefaultNotesButton.Click += new System.EventHandler(this.setDefaultNotesButton_Click);
            // 
            // memoEdit1
            // 
            resources.ApplyResources(this.memoEdit1, "memoEdit1");
            this.memoEdit1.Name = "memoEdit1";
            // 
            // linkLabelLoadCriteria
            // 
            resources.ApplyResources(this.linkLabelLoadCriteria, "linkLabelLoadCriteria");
            this.linkLabelLoadCriteria.Name = "linkLabelLoadCriteria";
            this.linkLabelLoadCriteria.TabStop = true;
            this.linkLabelLoadCriteria.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelLoadCriteria_LinkClicked);
            // 
            // linkLabelSaveCriteria
            // 
            resources.ApplyResources(this.linkLabelSaveCriteria, "linkLabelSaveCriteria");
            this.linkLabelSaveCriteria.Name = "linkLabelSaveCriteria";
            this.linkLabelSaveCriteria.TabStop = true;
            this.linkLabelSaveCriteria.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSaveCriteria_LinkClicked);
            // 
            // advancedOptionsButton
            // 
            resources.ApplyResources(this.advancedOptionsButton, "advancedOptionsButton");
            this.advancedOptionsButton.Name = "advancedOptionsButton";
            this.advancedOptionsButton.Click += new System.EventHandler(this.advancedOptionsButton_Click);
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Balance_Sheet_Statement.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormBalanceSheetCmd
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormBalanceSheetCmd";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Activated += new System.EventHandler(this.FormBalanceSheetCmd_Activated);
            this.Load += new System.EventHandler(this.FormBalanceSheetCmd_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormBalanceSheetCmd_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTitle1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTitle2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowZero.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2ndDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditComparison.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCurrencyCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditOldCalcForMonthCol.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSortByAccDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseAccountGroupLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowParentAccAmount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditCreditorLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditDebtorLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditAccountLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditWithPercent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAscending.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).EndInit();
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlCompany)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCompany)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage1.PerformLayout();
            this.xtraTabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
