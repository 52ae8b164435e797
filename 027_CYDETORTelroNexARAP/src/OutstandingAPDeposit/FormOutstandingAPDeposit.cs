/*
 * Runs an outstanding AP deposit report window with master-detail results. Inquiry copies the
 * report date, grouping, sort and display flags into the helper's Criteria, calls Inquire, and
 * binds the helper's result table to a grid: gvSummary shows one row per deposit and gvDetail
 * shows its child rows. Preview and print run an inquiry first if the grid has no data source,
 * check an access right, and then pass the helper's report data source and options to ReportTool.
 * A script object receives OnFormInitialize on load and OnFormInquiry after each inquiry. The
 * multi-currency module setting decides whether the currency controls are shown and how the
 * criteria panels are sized, and a listener re-applies that choice whenever the setting changes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using System.Reflection;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using CYDETOR.TelroNex.Report;
using DataTable = System.Data.DataTable;
using CYDETOR.TelroNex.Scripting;

namespace CYDETOR.TelroNex.ARAP.OutstandingAPDeposit
{
	/// <summary>
	/// Report form built around one DBSetting, which is used for the helper, the access rights, the
	/// licence controller and the activity log. The constructor needs it because the selectors,
	/// report buttons and grid layouts are all bound to it before the form loads.
	/// </summary>
	[SingleInstanceThreadForm]
    public class FormOutstandingAPDeposit : DevExpress.XtraEditors.XtraForm
    {
        #region FormEventArgs Subclasses

        /// <summary>
        /// Bundle of references handed to the report script, so script code can reach the form's
        /// criteria panel, button panel, tab control, grid and helper without access to the form's
        /// private fields.
        /// </summary>
        public class FormEventArgs
        {
            /// <summary>
            /// Each field is set once by the constructor and exposed only through a getter, so
            /// script code can use these controls but cannot swap them for others.
            /// </summary>
            private DevExpress.XtraEditors.PanelControl myPanelCriteria;
            private DevExpress.XtraEditors.PanelControl myPanelButtons;
            private DevExpress.XtraTab.XtraTabControl myTabControl;
            private DevExpress.XtraGrid.GridControl myGridControl;
            private FormOutstandingAPDeposit myForm;
            private OutstandingAPDepositFormHelper myCommand;

            public FormEventArgs(DevExpress.XtraEditors.PanelControl pnlCriteria, DevExpress.XtraEditors.PanelControl pnlButtons, DevExpress.XtraTab.XtraTabControl tabControl, DevExpress.XtraGrid.GridControl gridControl, FormOutstandingAPDeposit form, OutstandingAPDepositFormHelper cmd)
            {
                myPanelCriteria = pnlCriteria;
                myPanelButtons = pnlButtons;
                myTabControl = tabControl;
                myGridControl = gridControl;
                myForm = form;
                myCommand = cmd;
            }

            public OutstandingAPDepositFormHelper Command
            {
                get
                {
                    return myCommand;
                }
            }

            public DevExpress.XtraEditors.PanelControl PanelCriteria
            {
                get
                {
                    return myPanelCriteria;
                }
            }

            public DevExpress.XtraEditors.PanelControl PanelButtons
            {
                get
                {
                    return myPanelButtons;
                }
            }

            public DevExpress.XtraTab.XtraTabControl TabControl
            {
                get
                {
                    return myTabControl;
                }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get
                {
                    return myGridControl;
                }
            }

            public FormOutstandingAPDeposit Form
            {
                get
                {
                    return myForm;
                }
            }

            public DBSetting DBSetting
            {
                get
                {
                    // The nested class can read the form's private field, and it reads the field
                    // on each access rather than keeping its own copy.
                    return myForm.myDBSetting;
                }
            }
        }

        /// <summary>
        /// Adds nothing to its base class. Its runtime type is what appears in the Type array
        /// passed to RunMethod for OnFormInitialize.
        /// </summary>
        public class FormInitializeEventArgs : FormOutstandingAPDeposit.FormEventArgs
        {
            public FormInitializeEventArgs(DevExpress.XtraEditors.PanelControl pnlCriteria, DevExpress.XtraEditors.PanelControl pnlButtons, DevExpress.XtraTab.XtraTabControl tabControl, DevExpress.XtraGrid.GridControl gridControl, FormOutstandingAPDeposit form, OutstandingAPDepositFormHelper cmd)
                : base(pnlCriteria, pnlButtons, tabControl, gridControl, form, cmd)
            {
            }
        }

        /// <summary>
        /// Passed to OnFormInquiry after each inquiry. It also carries the table that was just
        /// bound to the grid.
        /// </summary>
        public class FormInquiryEventArgs : FormOutstandingAPDeposit.FormEventArgs
        {
            private System.Data.DataTable myResultTable;

            public FormInquiryEventArgs(DevExpress.XtraEditors.PanelControl pnlCriteria, DevExpress.XtraEditors.PanelControl pnlButtons, DevExpress.XtraTab.XtraTabControl tabControl, DevExpress.XtraGrid.GridControl gridControl, FormOutstandingAPDeposit form, System.Data.DataTable resultTable, OutstandingAPDepositFormHelper cmd)
                : base(pnlCriteria, pnlButtons, tabControl, gridControl, form, cmd)
            {
                // This is the same table instance as the helper's dtblOutstandingAPDeposit at the
                // moment of the inquiry.
                this.myResultTable = resultTable;
            }

            public System.Data.DataTable ResultTable
            {
                get
                {
                    return myResultTable;
                }
            }
        }

        #endregion

        /// <summary>
        /// Set in the constructor and then read by every helper, selector, access check and log
        /// call on this form.
        /// </summary>
        private DBSetting myDBSetting;
		/// <summary>
		/// Owns the Criteria that the controls read from and write to, runs the inquiry, holds the
		/// result table, and supplies the report data source and options.
		/// </summary>
		private OutstandingAPDepositFormHelper myFormHelper;
		/// <summary>
		/// The delegate is kept in a field so that the same instance added to the module controller
		/// in Load can be removed again in Dispose.
		/// </summary>
		private ModuleControllerListenerDelegate myModuleDelegate;
        /// <summary>
        /// Tracks which mouse button went down on gvSummary, so a double-click drills down only
        /// when it was made with the left button.
        /// </summary>
        private CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper;
		/// <summary>
		/// Created under the name "OutstandingAPDepositReport". It is the target of the
		/// OnFormInitialize and OnFormInquiry calls.
		/// </summary>
		private ScriptObject myScriptObject;
		/// <summary>
		/// Supplies the access-right checks and the login ID that is written to the activity log.
		/// </summary>
		private UserAuthentication myUserAuthentication;

        public FormOutstandingAPDeposit(DBSetting dbSetting)
        {
            // InitializeComponent must run first, because every statement below uses the controls
            // it creates.
            InitializeComponent();
			this.AfterInitializeComponent();
            this.myScriptObject = ScriptManager.CreateObject(dbSetting, "OutstandingAPDepositReport");

            // The combo items are added in enum order because both SelectedIndex values are cast
            // directly to and from these enums. If the lists are reordered, the criteria no longer
            // match the choice shown on screen.
            this.colEditGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(APAnalysisGroupByOption3)));
			this.colEditSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CreditorSortByOption3)));

			// myDBSetting is assigned before the helper is created and before the Initialize*
			// calls below, all of which read it.
			this.myDBSetting = dbSetting;
			this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

			// The helper must exist before InitializeUserControls and InitializeSettings run,
			// since both read its Criteria.
			myFormHelper = OutstandingAPDepositFormHelper.Create(myDBSetting);

			this.previewButton1.ReportType = "Outstanding AP Deposit";
			this.previewButton1.SetDBSetting(myDBSetting);
			this.printButton1.ReportType = "Outstanding AP Deposit";
			this.printButton1.SetDBSetting(myDBSetting);

			// The report date defaults to today with the time part dropped.
			this.dateEditTo.DateTime = System.DateTime.Now.Date;

			// Design Report stays disabled until the first successful inquiry enables it.
			// RefreshDesignReport controls only its visibility.
			this.barBtnDesignReport.Enabled = false;
            // The order matters. The selectors are bound to the Criteria filters first, then the
            // saved settings are copied into the controls, and finally the field formats are
            // applied.
            InitializeUserControls();
			InitializeSettings();
			InitializeFormControl();

			myMouseDownHelper = new CYDETOR.XtraUtils.MouseDownHelper();
			// MouseDownHelper watches gvSummary, which gvSummary_DoubleClick relies on to tell
			// left clicks from other clicks.
			myMouseDownHelper.Init(this.gvSummary);
			CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvSummary);
			// These layout objects are created for gvSummary and gvDetail under the form's name.
			// They are not stored in fields.
			new CustomizeGridLayout(this.myDBSetting, this.Name, this.gvSummary);
			new CustomizeGridLayout(this.myDBSetting, this.Name, this.gvDetail);
			CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(this.gvSummary);
			CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(this.gvDetail);
            
            // Sets the visibility of Design Report once now, then registers the same method with
            // the access rights so it can run again with this form as its owner.
            RefreshDesignReport();
			myUserAuthentication.AccessRight.AddListener(RefreshDesignReport, this);
			
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Outstanding_A_P_Deposit_Report.htm");
			// Records that the window was opened, with the login user ID in the localized message.
			Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(ARAPStringId.OpenedOutstandingAPDepositWindow, new object[] { this.myUserAuthentication.LoginUserID }), "");
		}

        /// <summary>
        /// Each selector receives the Criteria's own filter object. The inquiry handler copies no
        /// filter values itself, so these shared objects are how the chosen filters reach the
        /// query.
        /// </summary>
        private void InitializeUserControls()
        {
			// The creditor selector gets two extra flags, true and false, which none of the other
			// selectors receive.
			ucCreditorSelector1.Initialize(myDBSetting, myFormHelper.Criteria.CreditorFilter, true, false);
            ucPurchaseAgentSelector1.Initialize(myDBSetting, myFormHelper.Criteria.PurchaseAgentFilter);
            ucAreaSelector1.Initialize(myDBSetting, myFormHelper.Criteria.AreaFilter);
            ucCurrencySelector1.Initialize(myDBSetting, myFormHelper.Criteria.CurrencyFilter);
            ucCreditorTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.CreditorTypeFilter);
            ucProjectSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ProjectFilter);
        }

		/// <summary>
		/// Copies the stored Criteria into the grouping and sort combos and the two check boxes.
		/// This requires the combo items to have been added already.
		/// </summary>
		void InitializeSettings()
		{
            // The enum value becomes the list position. For example, a SortBy of 2 selects the
            // third item in the sort list.
            colEditGroupBy.SelectedIndex = (int)myFormHelper.Criteria.GroupBy;
			colEditSortBy.SelectedIndex = (int)myFormHelper.Criteria.SortBy;

			chkedtShowCriteria.Checked = myFormHelper.Criteria.ShowCriteria;
            chkedtShowLocalCurrency.Checked = myFormHelper.Criteria.ShowInLocalCurrency;

			// Without multi-currency, the currency filter is set to Ignore. SetModuleFeature hides
			// the currency selector in this case, so a value left over from earlier cannot narrow
			// the result.
			if (!LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
			{
				myFormHelper.Criteria.CurrencyFilter.Type = CYDETOR.TelroNex.SearchFilter.FilterType.Ignore;
			}
		}

		/// <summary>
		/// Pairs each result field name with a Currency or Date kind, then hands the whole list to
		/// InitControls for this form. InitControls must come after the last AddField.
		/// </summary>
		private void InitializeFormControl()
		{
			CYDETOR.TelroNex.XtraUtils.FormControlUtil util = new FormControlUtil(this.myDBSetting, false);
			util.AddField("CurrentDeposit", "Currency");
			util.AddField("DocDate", "Date");
			util.AddField("DueDate", "Date");
			util.AddField("RefundDate", "Date");
			util.AddField("ForfeitedDate", "Date");
			util.AddField("Outstanding", "Currency");
			util.AddField("ForfeitedAmt", "Currency");
			util.AddField("ToDepositRate", "Currency");
			util.AddField("PaymentAmt", "Currency");
			util.AddField("ToHomeRate", "Currency");
			util.AddField("TransferedAmt", "Currency");
			util.AddField("RefundAmt", "Currency");
			util.AddField("LocalPaymentAmt", "Currency");
			util.AddField("LocalOutstanding", "Currency");
			util.AddField("LocalRefundAmt", "Currency");
			util.AddField("LocalTransferedAmt", "Currency");
			util.AddField("LocalForfeitedAmt", "Currency");
			util.InitControls(this);
		}

		/// <summary>
		/// Runs the inquiry. It validates the date, copies the control values into Criteria, calls
		/// Inquire, binds the result, adjusts the columns and sorting, enables the output buttons,
		/// logs the action, and finally notifies the script.
		/// </summary>
		private void sbtnInquiry_Click(object sender, EventArgs e)
		{
			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			// A cleared date editor gives null or DBNull, and in that case the handler stops
			// before any query runs.
			if ((dateEditTo.EditValue == null) || (dateEditTo.EditValue == DBNull.Value))
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_SetReportDate));
				dateEditTo.Focus();
				return;
			}

			myFormHelper.Criteria.ShowInLocalCurrency = chkedtShowLocalCurrency.Checked;
            myFormHelper.Criteria.GroupBy = (APAnalysisGroupByOption3)this.colEditGroupBy.SelectedIndex;
			myFormHelper.Criteria.SortBy = (CreditorSortByOption3)this.colEditSortBy.SelectedIndex;
			myFormHelper.Criteria.ShowCriteria = chkedtShowCriteria.Checked;
			// Criteria.ToDate keeps only the date part, while Inquire on the next line receives
			// the full DateTime value from the editor.
			myFormHelper.Criteria.ToDate = this.dateEditTo.DateTime.Date;

			myFormHelper.Inquire(this.dateEditTo.DateTime);

			this.gctrReport.DataSource = myFormHelper.dtblOutstandingAPDeposit;
			// ForceInitialize creates the grid's columns for the new source, which the
			// VisibleIndex and SortOrder changes below act on.
			this.gctrReport.ForceInitialize();

			// Attaches gvDetail to the relation named "MasterDetailRelation" in the bound data.
			// The designer had already added a level node for "Level1".
			gctrReport.LevelTree.Nodes.Add("MasterDetailRelation", gvDetail);

			// Switches between local and original currency amounts. For example, when the box is
			// checked, LocalPaymentAmt goes to summary position 11 and LocalOutstanding to 12, the
			// detail LocalPaymentAmt goes to position 3, and the three original-currency amount
			// columns are hidden with -1.
			if (chkedtShowLocalCurrency.Checked)
			{
				this.colLocalPaymentAmt.VisibleIndex = 11;
				this.colLocalOutstanding.VisibleIndex = 12;
				this.colLocalPaymentAmt1.VisibleIndex = 3;
				this.colOutstanding.VisibleIndex = -1;
				this.colPaymentAmt.VisibleIndex = -1;
				this.colPaymentAmt1.VisibleIndex = -1;
			}
			else
			{
				this.colLocalOutstanding.VisibleIndex = -1;
				this.colLocalPaymentAmt.VisibleIndex = -1;
				this.colLocalPaymentAmt1.VisibleIndex = -1;
				this.colPaymentAmt.VisibleIndex = 9;
				this.colOutstanding.VisibleIndex = 10;
				this.colPaymentAmt1.VisibleIndex = 2;
			}
			// Same mapping as colEditSortBy_SelectedIndexChanged: 0 sorts by CreditorCode, 1 by
			// CompanyName, 2 by PurchaseAgent, 3 by AreaCode, and any other index by CreditorType.
			// The column indexer looks columns up by field name, which is why "PurchaseAgent"
			// finds colDocumentAgent and "AreaCode" finds colArea.
			if (colEditSortBy.SelectedIndex == 0)
			{
				gvSummary.Columns["CreditorCode"].SortOrder = ColumnSortOrder.Ascending;
				gvSummary.Columns["CompanyName"].SortOrder = ColumnSortOrder.None;
				gvSummary.Columns["PurchaseAgent"].SortOrder = ColumnSortOrder.None;
				gvSummary.Columns["AreaCode"].SortOrder = ColumnSortOrder.None;
				gvSummary.Columns["CreditorType"].SortOrder = ColumnSortOrder.None;
			}
			else if (colEditSortBy.SelectedIndex == 1)
			{
				gvSummary.Columns["CreditorCode"].SortOrder = ColumnSortOrder.None;
				gvSummary.Columns["CompanyName"].SortOrder = ColumnSortOrder.Ascending;
				gvSummary.Columns["PurchaseAgent"].SortOrder = ColumnSortOrder.None;
				gvSummary.Columns["AreaCode"].SortOrder = ColumnSortOrder.None;
				gvSummary.Columns["CreditorType"].SortOrder = ColumnSortOrder.None;
			}
			else if (colEditSortBy.SelectedIndex == 2)
			{
				gvSummary.Columns["CreditorCode"].SortOrder = ColumnSortOrder.None;
				gvSummary.Columns["CompanyName"].SortOrder = ColumnSortOrder.None;
				gvSummary.Columns["PurchaseAgent"].SortOrder = ColumnSortOrder.Ascending;
				gvSummary.Columns["AreaCode"].SortOrder = ColumnSortOrder.None;
				gvSummary.Columns["CreditorType"].SortOrder = ColumnSortOrder.None;
			}
			else if (colEditSortBy.SelectedIndex == 3)
			{
				gvSummary.Columns["CreditorCode"].SortOrder = ColumnSortOrder.None;
				gvSummary.Columns["CompanyName"].SortOrder = ColumnSortOrder.None;
				gvSummary.Columns["PurchaseAgent"].SortOrder = ColumnSortOrder.None;
				gvSummary.Columns["AreaCode"].SortOrder = ColumnSortOrder.Ascending;
				gvSummary.Columns["CreditorType"].SortOrder = ColumnSortOrder.None;
			}
			else
			{
				gvSummary.Columns["CreditorCode"].SortOrder = ColumnSortOrder.None;
				gvSummary.Columns["CompanyName"].SortOrder = ColumnSortOrder.None;
				gvSummary.Columns["PurchaseAgent"].SortOrder = ColumnSortOrder.None;
				gvSummary.Columns["AreaCode"].SortOrder = ColumnSortOrder.None;
				gvSummary.Columns["CreditorType"].SortOrder = ColumnSortOrder.Ascending;
			}

			// These buttons are enabled only here, so preview, print, design and toggle become
			// available after the first inquiry that passes the date check.
			this.printButton1.Enabled = true;
			this.barBtnDesignReport.Enabled = true;
			this.previewButton1.Enabled = true;
			sbtnToggleOptions.Enabled = true;
			
			// Fills the second tab with the criteria as readable lines. The same text goes into
			// the activity log entry below.
			this.memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;

			Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(ARAPStringId.InquiredOutstandingAPDeposit, new object[] { this.myUserAuthentication.LoginUserID }), this.myFormHelper.Criteria.ReadableText);

			// The cursor is restored before the script hook runs, so any time the script spends is
			// not shown as a wait.
			Cursor.Current = oldCursor;

			// Passes the freshly bound result table and the helper, so script code can
			// post-process the grid or the data.
			FormInquiryEventArgs e_ = new FormInquiryEventArgs( this.panelCriteria, this.panelBottom, this.xtraTabControl1, this.gctrReport, this, myFormHelper.dtblOutstandingAPDeposit, myFormHelper);
			myScriptObject.RunMethod("OnFormInquiry", new Type[] { e_.GetType() }, new object[] { e_ });
        }

		private void sbtnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Flips the criteria panel's visibility and sets the button caption to the action that
		/// will happen on the next click.
		/// </summary>
		private void sbtnToggleOptions_Click(object sender, EventArgs e)
		{
			this.panelCriteria.Visible = !this.panelCriteria.Visible;
			if (this.panelCriteria.Visible)
			{
				sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_HideOptions);
			}
			else
			{
				sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_ShowOptions);
			}
		}

		/// <summary>
		/// Applies the module layout before registering for changes, so the form starts in the
		/// correct state even if no change is ever raised.
		/// </summary>
		private void FormOutstandingAPDeposit_Load(object sender, EventArgs e)
		{
			SetModuleFeature();
			myModuleDelegate = InvokeModuleFeature;
			LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);

			FormInitializeEventArgs e_ = new FormInitializeEventArgs( this.panelCriteria, this.panelBottom, this.xtraTabControl1, this.gctrReport, this, myFormHelper);
			// The script's initialize hook runs after the module layout has been applied, so it
			// sees the final control visibility and sizes.
			myScriptObject.RunMethod("OnFormInitialize", new Type[] { e_.GetType() }, new object[] { e_ });
		}

		/// <summary>
		/// KeyPreview is on, so these shortcuts work from any control: F9 runs the inquiry, F8
		/// previews, F7 prints and F6 toggles the options. Each one fires only if its button is
		/// enabled, so the buttons stay the single point of control.
		/// </summary>
		private void FormOutstandingAPDeposit_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F9)
			{
				if (this.sbtnInquiry.Enabled)
				{
					this.sbtnInquiry.PerformClick();
				}
			}
			else if (e.KeyCode == Keys.F8)
			{
				if (this.previewButton1.Enabled)
				{
					this.previewButton1.PerformClick();
				}
			}
			else if (e.KeyCode == Keys.F7)
			{
				if (this.printButton1.Enabled)
				{
					this.printButton1.PerformClick();
				}
			}
			else if (e.KeyCode == Keys.F6)
			{
				if (this.sbtnToggleOptions.Enabled)
				{
					this.sbtnToggleOptions.PerformClick();
				}
			}
		}

		/// <summary>
		/// Re-sorts the current result right away without a new inquiry, and also stores the choice
		/// in Criteria for later reports.
		/// </summary>
		private void colEditSortBy_SelectedIndexChanged(object sender, EventArgs e)
		{
            myFormHelper.Criteria.SortBy = (CreditorSortByOption3)this.colEditSortBy.SelectedIndex;
			if (colEditSortBy.SelectedIndex == 0)
			{
				gvSummary.Columns["CreditorCode"].SortOrder = ColumnSortOrder.Ascending;
				gvSummary.Columns["CompanyName"].SortOrder = ColumnSortOrder.None;
				gvSummary.Columns["PurchaseAgent"].SortOrder = ColumnSortOrder.None;
				gvSummary.Columns["AreaCode"].SortOrder = ColumnSortOrder.None;
				gvSummary.Columns["CreditorType"].SortOrder = ColumnSortOrder.None;
			}
			else if (colEditSortBy.SelectedIndex == 1)
			{
				gvSummary.Columns["CreditorCode"].SortOrder = ColumnSortOrder.None;
				gvSummary.Columns["CompanyName"].SortOrder = ColumnSortOrder.Ascending;
				gvSummary.Columns["PurchaseAgent"].SortOrder = ColumnSortOrder.None;
				gvSummary.Columns["AreaCode"].SortOrder = ColumnSortOrder.None;
				gvSummary.Columns["CreditorType"].SortOrder = ColumnSortOrder.None;
			}
			else if (colEditSortBy.SelectedIndex == 2)
			{
				gvSummary.Columns["CreditorCode"].SortOrder = ColumnSortOrder.None;
				gvSummary.Columns["CompanyName"].SortOrder = ColumnSortOrder.None;
				gvSummary.Columns["PurchaseAgent"].SortOrder = ColumnSortOrder.Ascending;
				gvSummary.Columns["AreaCode"].SortOrder = ColumnSortOrder.None;
				gvSummary.Columns["CreditorType"].SortOrder = ColumnSortOrder.None;
			}
			else if (colEditSortBy.SelectedIndex == 3)
			{
				gvSummary.Columns["CreditorCode"].SortOrder = ColumnSortOrder.None;
				gvSummary.Columns["CompanyName"].SortOrder = ColumnSortOrder.None;
				gvSummary.Columns["PurchaseAgent"].SortOrder = ColumnSortOrder.None;
				gvSummary.Columns["AreaCode"].SortOrder = ColumnSortOrder.Ascending;
				gvSummary.Columns["CreditorType"].SortOrder = ColumnSortOrder.None;
			}
			else
			{
				gvSummary.Columns["CreditorCode"].SortOrder = ColumnSortOrder.None;
				gvSummary.Columns["CompanyName"].SortOrder = ColumnSortOrder.None;
				gvSummary.Columns["PurchaseAgent"].SortOrder = ColumnSortOrder.None;
				gvSummary.Columns["AreaCode"].SortOrder = ColumnSortOrder.None;
				gvSummary.Columns["CreditorType"].SortOrder = ColumnSortOrder.Ascending;
			}
		}

		/// <summary>
		/// Shows or hides the currency selector, its label and the local-currency box, then resizes
		/// gbFilter, repositions gbReport and resizes panelCriteria. Sizes are in design units,
		/// scaled by AutoScaleDimensions divided by 96. For example, a width of 120 turns 468 into
		/// 585.
		/// </summary>
		private void SetModuleFeature()
		{
			ModuleController controller = LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;
			int newWidth;
			int newHeight;

			// The single-currency layout is 24 units shorter: gbFilter's height drops from 178 to
			// 154, panelCriteria's from 193 to 169, and gbReport moves up from 60 to 6.
			if (!controller.MultiCurrency.Enable)
			{
				this.pnOtherBottom.Visible = false;
				this.ucCurrencySelector1.Visible = false;
				this.gbOther.Visible = false;
				this.lblCurrency.Visible = false;
				newWidth = CYDETOR.Data.Convert.ToInt32((Math.Round((float)(this.AutoScaleDimensions.Width / 96 * 468))));
				newHeight = CYDETOR.Data.Convert.ToInt32((Math.Round((float)(this.AutoScaleDimensions.Height / 96 * 154))));
				this.gbFilter.Size = new System.Drawing.Size(newWidth, newHeight);
				newWidth = CYDETOR.Data.Convert.ToInt32((Math.Round((float)(this.AutoScaleDimensions.Width / 96 * 476))));
				newHeight = CYDETOR.Data.Convert.ToInt32((Math.Round((float)(this.AutoScaleDimensions.Height / 96 * 6))));
				this.gbReport.Location = new System.Drawing.Point(newWidth, newHeight);
				newWidth = CYDETOR.Data.Convert.ToInt32((Math.Round((float)(this.AutoScaleDimensions.Width / 96 * 736))));
				newHeight = CYDETOR.Data.Convert.ToInt32((Math.Round((float)(this.AutoScaleDimensions.Height / 96 * 169))));
				this.panelCriteria.Size = new System.Drawing.Size(newWidth, newHeight);
			}
			else
			{
				this.pnOtherBottom.Visible = true;
				this.lblCurrency.Visible = true;
				this.ucCurrencySelector1.Visible = true;
				this.gbOther.Visible = true;
				newWidth = CYDETOR.Data.Convert.ToInt32((Math.Round((float)(this.AutoScaleDimensions.Width / 96 * 468))));
				newHeight = CYDETOR.Data.Convert.ToInt32((Math.Round((float)(this.AutoScaleDimensions.Height / 96 * 178))));
				this.gbFilter.Size = new System.Drawing.Size(newWidth, newHeight);
				newWidth = CYDETOR.Data.Convert.ToInt32((Math.Round((float)(this.AutoScaleDimensions.Width / 96 * 476))));
				newHeight = CYDETOR.Data.Convert.ToInt32((Math.Round((float)(this.AutoScaleDimensions.Height / 96 * 60))));
				this.gbReport.Location = new System.Drawing.Point(newWidth, newHeight);
				newWidth = CYDETOR.Data.Convert.ToInt32((Math.Round((float)(this.AutoScaleDimensions.Width / 96 * 736))));
				newHeight = CYDETOR.Data.Convert.ToInt32((Math.Round((float)(this.AutoScaleDimensions.Height / 96 * 193))));
				this.panelCriteria.Size = new System.Drawing.Size(newWidth, newHeight);
			}
		}

		/// <summary>
		/// Called by the module controller when its settings change. BeginInvoke queues
		/// SetModuleFeature on the form's UI thread to run after this callback returns, whatever
		/// thread raised it.
		/// </summary>
		private void InvokeModuleFeature(ModuleController controller)
		{
			BeginInvoke(new MethodInvoker(SetModuleFeature));
		}

		/// <summary>
		/// Uses whichever view has focus, either the summary or an expanded detail view. It reads
		/// DocKey from the focused row and opens it as a "PS" document. If there is no focused data
		/// row, it does nothing.
		/// </summary>
		private void GoToDocument()
		{
			ColumnView view = (ColumnView)gctrReport.FocusedView;
			DataRow dataRow = view.GetDataRow(view.FocusedRowHandle);
			if (dataRow != null)
			{
				string docType = "PS";
                long docKey = CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]);
				DocumentDispatcher.Open(myDBSetting, docType, docKey);
			}
		}

		/// <summary>
		/// Drills down only for a left-button double-click on a data row, and only if the user
		/// holds SYS_BHV_DRILLDOWN. Double-clicks on headers or empty space are ignored.
		/// </summary>
		private void gvSummary_DoubleClick(object sender, EventArgs e)
		{
			if (!this.myMouseDownHelper.IsLeftMouseDown)
			{
				return;
			}
			if ((CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((GridView)sender).InRow) && (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")))
			{
				GoToDocument();
			}
		}

		private void gvSummary_Layout(object sender, EventArgs e)
		{
			ToggleGridButtons();
		}

		/// <summary>
		/// The toggle button is usable only while gvSummary shows its group panel and the grid has
		/// a data source. This runs again on every layout change of gvSummary.
		/// </summary>
		private void ToggleGridButtons()
		{
			sbtnToggleOptions.Enabled = gvSummary.OptionsView.ShowGroupPanel && gctrReport.DataSource != null;
		}

		/// <summary>
		/// View Source Document is enabled only when the view that raised the event has at least
		/// one row.
		/// </summary>
		private void gvSummary_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			bool hasRecords = ((GridView)sender).RowCount > 0;
			if (barBtnViewSourceDocument != null)
			{
				barBtnViewSourceDocument.Enabled = hasRecords;
			}
		}

		/// <summary>
		/// Decides whether the report context menu opens. It is cancelled without the drill-down
		/// right or without hit info. On a row in a view other than gvSummary, the View Source item
		/// is shown. On a column header or the group panel, the menu is cancelled. Anywhere else,
		/// the menu opens with the item hidden.
		/// </summary>
		private void barManager1_QueryShowPopupMenu(object sender, QueryShowPopupMenuEventArgs e)
		{
			if (e.Menu != popupMenuReport)
			{
				return;
			}
			if (!myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
			{
				e.Cancel = true;
				return;
			}
			GridView view = new GridView();
			DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(this.gctrReport, ref view);
			if (hitInfo == null)
			{
				e.Cancel = true;
				return;
			}
			if (hitInfo.InRow && view != this.gvSummary)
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

		/// <summary>
		/// Copies the current grouping, sort and show-criteria choices into Criteria before opening
		/// the designer, so the designer works with what the screen shows even without a new
		/// inquiry.
		/// </summary>
		private void barDesignReport_ItemClick(object sender, ItemClickEventArgs e)
		{
            myFormHelper.Criteria.GroupBy = (APAnalysisGroupByOption3)this.colEditGroupBy.SelectedIndex;
			myFormHelper.Criteria.SortBy = (CreditorSortByOption3)this.colEditSortBy.SelectedIndex;
			myFormHelper.Criteria.ShowCriteria = chkedtShowCriteria.Checked;
			myFormHelper.DesignReport();
		}

		/// <summary>
		/// Whatever ShowReportOption leaves in the helper's ReportOption object is saved right
		/// after the dialog closes.
		/// </summary>
		private void barReportOptions_ItemClick(object sender, ItemClickEventArgs e)
		{
			FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);

			myFormHelper.SaveReportOption();
		}

		private void barBtnViewSourceDocument_ItemClick(object sender, ItemClickEventArgs e)
		{
			this.GoToDocument();
		}

		/// <summary>
		/// With no data bound yet, this clicks Inquiry first, so the usual date check and binding
		/// apply. The preview right is then checked with this form as owner before anything else is
		/// built.
		/// </summary>
		private void previewButton1_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
		{
			if (this.gctrReport.DataSource == null)
			{
				this.sbtnInquiry.PerformClick();
			}

			if (!myUserAuthentication.AccessRight.IsAccessible("AP_REPORT_OUTDEPOSIT_PREVIEW", this))
			{
				return;
			}

            myFormHelper.Criteria.GroupBy = (APAnalysisGroupByOption3)this.colEditGroupBy.SelectedIndex;
			myFormHelper.Criteria.SortBy = (CreditorSortByOption3)this.colEditSortBy.SelectedIndex;
			myFormHelper.Criteria.ShowCriteria = chkedtShowCriteria.Checked;

			// try/finally puts the previous cursor back even if building or showing the report
			// throws.
			Cursor tempCur = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			try
			{
				string reportDescription = Localizer.GetString(ARAPStringId.OutstandingAPDepositReport);
                const string printRight = "AP_REPORT_OUTDEPOSIT_PRINT";
                const string exportRight = "AP_REPORT_OUTDEPOSIT_EXPORT";
                // ReportInfo carries the print and export right names along with the criteria
                // text.
                ReportInfo reportInfo = new ReportInfo(reportDescription, printRight, exportRight, this.myFormHelper.Criteria.ReadableText);

				ReportTool.PreviewReport("Outstanding AP Deposit", this.myFormHelper.GetReportDesignerDataSource(), myDBSetting, e.DefaultReport, false,
					this.myFormHelper.ReportOption, reportInfo);
			}
			finally
			{
				Cursor.Current = tempCur;
			}
		}

		/// <summary>
		/// Follows the same steps as previewButton1_Preview, but checks the print right and sends
		/// the report to ReportTool.PrintReport.
		/// </summary>
		private void printButton1_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
		{
			if (this.gctrReport.DataSource == null)
			{
				this.sbtnInquiry.PerformClick();
			}

			if (!myUserAuthentication.AccessRight.IsAccessible("AP_REPORT_OUTDEPOSIT_PRINT", this))
			{
				return;
			}

            myFormHelper.Criteria.GroupBy = (APAnalysisGroupByOption3)this.colEditGroupBy.SelectedIndex;
			myFormHelper.Criteria.SortBy = (CreditorSortByOption3)this.colEditSortBy.SelectedIndex;
			myFormHelper.Criteria.ShowCriteria = chkedtShowCriteria.Checked;

			Cursor tempCur = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			try
			{
				string reportDescription = Localizer.GetString(ARAPStringId.OutstandingAPDepositReport);
                const string printRight = "AP_REPORT_OUTDEPOSIT_PRINT";
                const string exportRight = "AP_REPORT_OUTDEPOSIT_EXPORT";
                ReportInfo reportInfo = new ReportInfo(reportDescription, printRight, exportRight, this.myFormHelper.Criteria.ReadableText);

				ReportTool.PrintReport("Outstanding AP Deposit", this.myFormHelper.GetReportDesignerDataSource(), myDBSetting, e.DefaultReport,
					this.myFormHelper.ReportOption, reportInfo);
			}
			finally
			{
				Cursor.Current = tempCur;
			}
		}

		/// <summary>
		/// Shows Design Report only to users with TOOLS_RPT_SHOW. Whether the button is enabled is
		/// decided separately by the constructor and by inquiry.
		/// </summary>
		private void RefreshDesignReport()
		{
			bool allowDesignReport = this.myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
			this.barBtnDesignReport.Visibility = allowDesignReport ? CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(true) : CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(false);
		}

		protected override void Dispose(bool disposing)
		{
			// Removes the same delegate instance that Load added, so the module controller keeps
			// no reference to this form after disposal.
			LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);

			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Container for components such as barManager1 and popupMenuReport, and disposed together
		/// with the form.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
		private CYDETOR.TelroNex.Controls.PrintButton printButton1;
		private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
		private CYDETOR.TelroNex.FilterUI.UCCreditorSelector ucCreditorSelector1;
		private CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector ucCreditorTypeSelector1;
		private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
		private CYDETOR.TelroNex.FilterUI.UCAllProjectsSelector ucProjectSelector1;
		private CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector ucPurchaseAgentSelector1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
		private DevExpress.XtraBars.BarButtonItem barBtnViewSourceDocument;
		private DevExpress.XtraBars.BarButtonItem barReportOptions;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		private DevExpress.XtraBars.PopupMenu popupMenuReport;
		private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
		private DevExpress.XtraEditors.CheckEdit chkedtShowLocalCurrency;
		private DevExpress.XtraEditors.ComboBoxEdit colEditGroupBy;
		private DevExpress.XtraEditors.ComboBoxEdit colEditSortBy;
		private DevExpress.XtraEditors.DateEdit dateEditTo;
		private DevExpress.XtraEditors.GroupControl gbFilter;
		private DevExpress.XtraEditors.GroupControl gbOther;
		private DevExpress.XtraEditors.GroupControl gbReport;
		private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
		private DevExpress.XtraEditors.PanelControl panel2;
		private DevExpress.XtraEditors.PanelControl panelBottom;
		private DevExpress.XtraEditors.PanelControl panelCriteria;
		private DevExpress.XtraEditors.PanelControl pnOtherBottom;
		private DevExpress.XtraEditors.SimpleButton sbtnClose;
		private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
		private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
		private DevExpress.XtraGrid.Columns.GridColumn colArea;
		private DevExpress.XtraGrid.Columns.GridColumn colAttention;
		private DevExpress.XtraGrid.Columns.GridColumn colCBKey;
		private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
		private DevExpress.XtraGrid.Columns.GridColumn colCreditorCode;
		private DevExpress.XtraGrid.Columns.GridColumn colCreditorType;
		private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
		private DevExpress.XtraGrid.Columns.GridColumn colDepositPaymentMethod;
		private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
		private DevExpress.XtraGrid.Columns.GridColumn colDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
		private DevExpress.XtraGrid.Columns.GridColumn colDocDate1;
		private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
		private DevExpress.XtraGrid.Columns.GridColumn colDocNo1;
		private DevExpress.XtraGrid.Columns.GridColumn colForfeitedAmt;
		private DevExpress.XtraGrid.Columns.GridColumn colForfeitedDate;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalForfeitedAmt;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalOutstanding;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalPaymentAmt;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalPaymentAmt1;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalRefundAmt;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalTransferedAmt;
		private DevExpress.XtraGrid.Columns.GridColumn colOutstanding;
		private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt;
		private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt1;
		private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
		private DevExpress.XtraGrid.Columns.GridColumn colDocumentAgent;
		private DevExpress.XtraGrid.Columns.GridColumn colRefundAmt;
		private DevExpress.XtraGrid.Columns.GridColumn colRefundCBKey;
		private DevExpress.XtraGrid.Columns.GridColumn colRefundDate;
		private DevExpress.XtraGrid.Columns.GridColumn colToDepositRate;
		private DevExpress.XtraGrid.Columns.GridColumn colToHomeRate;
		private DevExpress.XtraGrid.Columns.GridColumn colTransferedAmt;
		/// <summary>
		/// The grid holds two views: gvSummary as the main view and gvDetail as the template for
		/// the child level.
		/// </summary>
		private DevExpress.XtraGrid.GridControl gctrReport;
		private DevExpress.XtraGrid.Views.Grid.GridView gvDetail;
		private DevExpress.XtraGrid.Views.Grid.GridView gvSummary;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label lblCurrency;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;

		/// <summary>
		/// Builds and lays out the controls, takes captions and positions from the form's
		/// resources, and wires every event handler in this class. A renamed handler must also be
		/// renamed in its wiring here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOutstandingAPDeposit));
			DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
			this.gvDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colDocNo1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDocDate1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPaymentAmt1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocalPaymentAmt1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gctrReport = new DevExpress.XtraGrid.GridControl();
			this.gvSummary = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCreditorCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDocumentAgent = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDepositPaymentMethod = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colToHomeRate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOutstanding = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAttention = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCBKey = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colToDepositRate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTransferedAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRefundDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRefundAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRefundCBKey = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocalPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocalRefundAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocalOutstanding = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocalTransferedAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCreditorType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colArea = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colForfeitedAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocalForfeitedAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colForfeitedDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
			this.gbReport = new DevExpress.XtraEditors.GroupControl();
			this.colEditSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
			this.colEditGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
			this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.gbOther = new DevExpress.XtraEditors.GroupControl();
			this.pnOtherBottom = new DevExpress.XtraEditors.PanelControl();
			this.chkedtShowLocalCurrency = new DevExpress.XtraEditors.CheckEdit();
			this.gbFilter = new DevExpress.XtraEditors.GroupControl();
			this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
			this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
			this.ucProjectSelector1 = new CYDETOR.TelroNex.FilterUI.UCAllProjectsSelector();
			this.ucCreditorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector();
			this.ucPurchaseAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector();
			this.ucCreditorSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditorSelector();
			this.dateEditTo = new DevExpress.XtraEditors.DateEdit();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.lblCurrency = new System.Windows.Forms.Label();
			this.panelBottom = new DevExpress.XtraEditors.PanelControl();
			this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
			this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
			this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
			this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
			this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
			this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
			this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
			this.barReportOptions = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.barBtnViewSourceDocument = new DevExpress.XtraBars.BarButtonItem();
			this.popupMenuReport = new DevExpress.XtraBars.PopupMenu(this.components);
			this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
			this.panel2 = new DevExpress.XtraEditors.PanelControl();
			((System.ComponentModel.ISupportInitialize)(this.gvDetail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvSummary)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
			this.panelCriteria.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gbReport)).BeginInit();
			this.gbReport.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.colEditSortBy.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colEditGroupBy.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gbOther)).BeginInit();
			this.gbOther.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnOtherBottom)).BeginInit();
			this.pnOtherBottom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocalCurrency.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
			this.gbFilter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
			this.panelBottom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
			this.xtraTabControl1.SuspendLayout();
			this.xtraTabPage1.SuspendLayout();
			this.xtraTabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuReport)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// gvDetail
			// 
			this.gvDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colDocNo1,
			this.colDocDate1,
			this.colPaymentAmt1,
			this.colLocalPaymentAmt1,
			this.gridColumn1});
			this.gvDetail.GridControl = this.gctrReport;
			this.gvDetail.Name = "gvDetail";
			this.gvDetail.OptionsBehavior.Editable = false;
			this.gvDetail.OptionsDetail.AllowZoomDetail = false;
			this.gvDetail.OptionsPrint.ExpandAllDetails = true;
			this.gvDetail.OptionsPrint.PrintDetails = true;
			this.gvDetail.OptionsView.ShowGroupPanel = false;
			// 
			// colDocNo1
			// 
			resources.ApplyResources(this.colDocNo1, "colDocNo1");
			this.colDocNo1.FieldName = "DocNo";
			this.colDocNo1.Name = "colDocNo1";
			// 
			// colDocDate1
			// 
			resources.ApplyResources(this.colDocDate1, "colDocDate1");
			this.colDocDate1.FieldName = "DocDate";
			this.colDocDate1.Name = "colDocDate1";
			// 
			// colPaymentAmt1
			// 
			resources.ApplyResources(this.colPaymentAmt1, "colPaymentAmt1");
			this.colPaymentAmt1.FieldName = "PaymentAmt";
			this.colPaymentAmt1.Name = "colPaymentAmt1";
			// 
			// colLocalPaymentAmt1
			// 
			resources.ApplyResources(this.colLocalPaymentAmt1, "colLocalPaymentAmt1");
			this.colLocalPaymentAmt1.FieldName = "LocalPaymentAmt";
			this.colLocalPaymentAmt1.Name = "colLocalPaymentAmt1";
			// 
			// gridColumn1
			// 
			resources.ApplyResources(this.gridColumn1, "gridColumn1");
			this.gridColumn1.FieldName = "Status";
			this.gridColumn1.Name = "gridColumn1";
			// 
			// gctrReport
			// 
			resources.ApplyResources(this.gctrReport, "gctrReport");
			this.gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
			gridLevelNode1.LevelTemplate = this.gvDetail;
			gridLevelNode1.RelationName = "Level1";
			this.gctrReport.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
			gridLevelNode1});
			this.gctrReport.MainView = this.gvSummary;
			this.gctrReport.Name = "gctrReport";
			this.gctrReport.UseEmbeddedNavigator = true;
			this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gvSummary,
			this.gvDetail});
			// 
			// gvSummary
			// 
			this.gvSummary.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colDocNo,
			this.colDocDate,
			this.colCreditorCode,
			this.colCompanyName,
			this.colDescription,
			this.colDocumentAgent,
			this.colDepositPaymentMethod,
			this.colCurrencyCode,
			this.colToHomeRate,
			this.colPaymentAmt,
			this.colOutstanding,
			this.colAttention,
			this.colDeptNo,
			this.colProjNo,
			this.colCBKey,
			this.colToDepositRate,
			this.colTransferedAmt,
			this.colRefundDate,
			this.colRefundAmt,
			this.colRefundCBKey,
			this.colLocalPaymentAmt,
			this.colLocalRefundAmt,
			this.colLocalOutstanding,
			this.colLocalTransferedAmt,
			this.colCreditorType,
			this.colArea,
			this.colForfeitedAmt,
			this.colLocalForfeitedAmt,
			this.colForfeitedDate});
			this.gvSummary.GridControl = this.gctrReport;
			this.gvSummary.Name = "gvSummary";
			this.gvSummary.OptionsBehavior.Editable = false;
			this.gvSummary.OptionsDetail.AllowZoomDetail = false;
			this.gvSummary.OptionsPrint.ExpandAllDetails = true;
			this.gvSummary.OptionsPrint.PrintDetails = true;
			this.gvSummary.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvSummary_FocusedRowChanged);
			this.gvSummary.DoubleClick += new System.EventHandler(this.gvSummary_DoubleClick);
			this.gvSummary.Layout += new System.EventHandler(this.gvSummary_Layout);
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
			// colCreditorCode
			// 
			resources.ApplyResources(this.colCreditorCode, "colCreditorCode");
			this.colCreditorCode.FieldName = "CreditorCode";
			this.colCreditorCode.Name = "colCreditorCode";
			// 
			// colCompanyName
			// 
			resources.ApplyResources(this.colCompanyName, "colCompanyName");
			this.colCompanyName.FieldName = "CompanyName";
			this.colCompanyName.Name = "colCompanyName";
			// 
			// colDescription
			// 
			resources.ApplyResources(this.colDescription, "colDescription");
			this.colDescription.FieldName = "Description";
			this.colDescription.Name = "colDescription";
			// 
			// colDocumentAgent
			// 
			resources.ApplyResources(this.colDocumentAgent, "colDocumentAgent");
			this.colDocumentAgent.FieldName = "PurchaseAgent";
			this.colDocumentAgent.Name = "colDocumentAgent";
			// 
			// colDepositPaymentMethod
			// 
			resources.ApplyResources(this.colDepositPaymentMethod, "colDepositPaymentMethod");
			this.colDepositPaymentMethod.FieldName = "DepositPaymentMethod";
			this.colDepositPaymentMethod.Name = "colDepositPaymentMethod";
			// 
			// colCurrencyCode
			// 
			resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
			this.colCurrencyCode.FieldName = "CurrencyCode";
			this.colCurrencyCode.Name = "colCurrencyCode";
			// 
			// colToHomeRate
			// 
			resources.ApplyResources(this.colToHomeRate, "colToHomeRate");
			this.colToHomeRate.FieldName = "ToHomeRate";
			this.colToHomeRate.Name = "colToHomeRate";
			// 
			// colPaymentAmt
			// 
			resources.ApplyResources(this.colPaymentAmt, "colPaymentAmt");
			this.colPaymentAmt.FieldName = "PaymentAmt";
			this.colPaymentAmt.Name = "colPaymentAmt";
			// 
			// colOutstanding
			// 
			resources.ApplyResources(this.colOutstanding, "colOutstanding");
			this.colOutstanding.FieldName = "Outstanding";
			this.colOutstanding.Name = "colOutstanding";
			// 
			// colAttention
			// 
			resources.ApplyResources(this.colAttention, "colAttention");
			this.colAttention.FieldName = "Attention";
			this.colAttention.Name = "colAttention";
			// 
			// colDeptNo
			// 
			resources.ApplyResources(this.colDeptNo, "colDeptNo");
			this.colDeptNo.FieldName = "DeptNo";
			this.colDeptNo.Name = "colDeptNo";
			// 
			// colProjNo
			// 
			resources.ApplyResources(this.colProjNo, "colProjNo");
			this.colProjNo.FieldName = "ProjNo";
			this.colProjNo.Name = "colProjNo";
			// 
			// colCBKey
			// 
			resources.ApplyResources(this.colCBKey, "colCBKey");
			this.colCBKey.FieldName = "CBKey";
			this.colCBKey.Name = "colCBKey";
			// 
			// colToDepositRate
			// 
			resources.ApplyResources(this.colToDepositRate, "colToDepositRate");
			this.colToDepositRate.FieldName = "ToDepositRate";
			this.colToDepositRate.Name = "colToDepositRate";
			// 
			// colTransferedAmt
			// 
			resources.ApplyResources(this.colTransferedAmt, "colTransferedAmt");
			this.colTransferedAmt.FieldName = "TransferedAmt";
			this.colTransferedAmt.Name = "colTransferedAmt";
			// 
			// colRefundDate
			// 
			resources.ApplyResources(this.colRefundDate, "colRefundDate");
			this.colRefundDate.FieldName = "RefundDate";
			this.colRefundDate.Name = "colRefundDate";
			// 
			// colRefundAmt
			// 
			resources.ApplyResources(this.colRefundAmt, "colRefundAmt");
			this.colRefundAmt.FieldName = "RefundAmt";
			this.colRefundAmt.Name = "colRefundAmt";
			// 
			// colRefundCBKey
			// 
			resources.ApplyResources(this.colRefundCBKey, "colRefundCBKey");
			this.colRefundCBKey.FieldName = "RefundCBKey";
			this.colRefundCBKey.Name = "colRefundCBKey";
			// 
			// colLocalPaymentAmt
			// 
			resources.ApplyResources(this.colLocalPaymentAmt, "colLocalPaymentAmt");
			this.colLocalPaymentAmt.FieldName = "LocalPaymentAmt";
			this.colLocalPaymentAmt.Name = "colLocalPaymentAmt";
			// 
			// colLocalRefundAmt
			// 
			resources.ApplyResources(this.colLocalRefundAmt, "colLocalRefundAmt");
			this.colLocalRefundAmt.FieldName = "LocalRefundAmt";
			this.colLocalRefundAmt.Name = "colLocalRefundAmt";
			// 
			// colLocalOutstanding
			// 
			resources.ApplyResources(this.colLocalOutstanding, "colLocalOutstanding");
			this.colLocalOutstanding.FieldName = "LocalOutstanding";
			this.colLocalOutstanding.Name = "colLocalOutstanding";
			// 
			// colLocalTransferedAmt
			// 
			resources.ApplyResources(this.colLocalTransferedAmt, "colLocalTransferedAmt");
			this.colLocalTransferedAmt.FieldName = "LocalTransferedAmt";
			this.colLocalTransferedAmt.Name = "colLocalTransferedAmt";
			// 
			// colCreditorType
			// 
			resources.ApplyResources(this.colCreditorType, "colCreditorType");
			this.colCreditorType.FieldName = "CreditorType";
			this.colCreditorType.Name = "colCreditorType";
			// 
			// colArea
			// 
			resources.ApplyResources(this.colArea, "colArea");
			this.colArea.FieldName = "AreaCode";
			this.colArea.Name = "colArea";
			// 
			// colForfeitedAmt
			// 
			resources.ApplyResources(this.colForfeitedAmt, "colForfeitedAmt");
			this.colForfeitedAmt.FieldName = "ForfeitedAmt";
			this.colForfeitedAmt.Name = "colForfeitedAmt";
			// 
			// colLocalForfeitedAmt
			// 
			resources.ApplyResources(this.colLocalForfeitedAmt, "colLocalForfeitedAmt");
			this.colLocalForfeitedAmt.FieldName = "LocalForfeitedAmt";
			this.colLocalForfeitedAmt.Name = "colLocalForfeitedAmt";
			// 
			// colForfeitedDate
			// 
			resources.ApplyResources(this.colForfeitedDate, "colForfeitedDate");
			this.colForfeitedDate.FieldName = "ForfeitedDate";
			this.colForfeitedDate.Name = "colForfeitedDate";
			// 
			// panelCriteria
			// 
			this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelCriteria.Controls.Add(this.gbReport);
			this.panelCriteria.Controls.Add(this.gbOther);
			this.panelCriteria.Controls.Add(this.gbFilter);
			resources.ApplyResources(this.panelCriteria, "panelCriteria");
			this.panelCriteria.Name = "panelCriteria";
			// 
			// gbReport
			// 
			this.gbReport.Controls.Add(this.colEditSortBy);
			this.gbReport.Controls.Add(this.colEditGroupBy);
			this.gbReport.Controls.Add(this.chkedtShowCriteria);
			this.gbReport.Controls.Add(this.label8);
			this.gbReport.Controls.Add(this.label9);
			resources.ApplyResources(this.gbReport, "gbReport");
			this.gbReport.Name = "gbReport";
			// 
			// colEditSortBy
			// 
			resources.ApplyResources(this.colEditSortBy, "colEditSortBy");
			this.colEditSortBy.Name = "colEditSortBy";
			this.colEditSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("colEditSortBy.Properties.Buttons"))))});
			this.colEditSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.colEditSortBy.SelectedIndexChanged += new System.EventHandler(this.colEditSortBy_SelectedIndexChanged);
			// 
			// colEditGroupBy
			// 
			resources.ApplyResources(this.colEditGroupBy, "colEditGroupBy");
			this.colEditGroupBy.Name = "colEditGroupBy";
			this.colEditGroupBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("colEditGroupBy.Properties.Buttons"))))});
			this.colEditGroupBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// chkedtShowCriteria
			// 
			resources.ApplyResources(this.chkedtShowCriteria, "chkedtShowCriteria");
			this.chkedtShowCriteria.Name = "chkedtShowCriteria";
			this.chkedtShowCriteria.Properties.Caption = resources.GetString("chkedtShowCriteria.Properties.Caption");
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// gbOther
			// 
			this.gbOther.Controls.Add(this.pnOtherBottom);
			resources.ApplyResources(this.gbOther, "gbOther");
			this.gbOther.Name = "gbOther";
			// 
			// pnOtherBottom
			// 
			this.pnOtherBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnOtherBottom.Controls.Add(this.chkedtShowLocalCurrency);
			resources.ApplyResources(this.pnOtherBottom, "pnOtherBottom");
			this.pnOtherBottom.Name = "pnOtherBottom";
			// 
			// chkedtShowLocalCurrency
			// 
			resources.ApplyResources(this.chkedtShowLocalCurrency, "chkedtShowLocalCurrency");
			this.chkedtShowLocalCurrency.Name = "chkedtShowLocalCurrency";
			this.chkedtShowLocalCurrency.Properties.Caption = resources.GetString("chkedtShowLocalCurrency.Properties.Caption");
			// 
			// gbFilter
			// 
			this.gbFilter.Controls.Add(this.ucAreaSelector1);
			this.gbFilter.Controls.Add(this.ucCurrencySelector1);
			this.gbFilter.Controls.Add(this.ucProjectSelector1);
			this.gbFilter.Controls.Add(this.ucCreditorTypeSelector1);
			this.gbFilter.Controls.Add(this.ucPurchaseAgentSelector1);
			this.gbFilter.Controls.Add(this.ucCreditorSelector1);
			this.gbFilter.Controls.Add(this.dateEditTo);
			this.gbFilter.Controls.Add(this.label1);
			this.gbFilter.Controls.Add(this.label2);
			this.gbFilter.Controls.Add(this.label3);
			this.gbFilter.Controls.Add(this.label4);
			this.gbFilter.Controls.Add(this.label5);
			this.gbFilter.Controls.Add(this.label6);
			this.gbFilter.Controls.Add(this.lblCurrency);
			resources.ApplyResources(this.gbFilter, "gbFilter");
			this.gbFilter.Name = "gbFilter";
			// 
			// ucAreaSelector1
			// 
			this.ucAreaSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAreaSelector1.Appearance.BackColor")));
			this.ucAreaSelector1.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
			this.ucAreaSelector1.Name = "ucAreaSelector1";
			// 
			// ucCurrencySelector1
			// 
			this.ucCurrencySelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucCurrencySelector1.Appearance.BackColor")));
			this.ucCurrencySelector1.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
			this.ucCurrencySelector1.Name = "ucCurrencySelector1";
			// 
			// ucProjectSelector1
			// 
			this.ucProjectSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucProjectSelector1.Appearance.BackColor")));
			this.ucProjectSelector1.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.ucProjectSelector1, "ucProjectSelector1");
			this.ucProjectSelector1.Name = "ucProjectSelector1";
			// 
			// ucCreditorTypeSelector1
			// 
			this.ucCreditorTypeSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucCreditorTypeSelector1.Appearance.BackColor")));
			this.ucCreditorTypeSelector1.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.ucCreditorTypeSelector1, "ucCreditorTypeSelector1");
			this.ucCreditorTypeSelector1.Name = "ucCreditorTypeSelector1";
			// 
			// ucPurchaseAgentSelector1
			// 
			this.ucPurchaseAgentSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucPurchaseAgentSelector1.Appearance.BackColor")));
			this.ucPurchaseAgentSelector1.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.ucPurchaseAgentSelector1, "ucPurchaseAgentSelector1");
			this.ucPurchaseAgentSelector1.Name = "ucPurchaseAgentSelector1";
			// 
			// ucCreditorSelector1
			// 
			this.ucCreditorSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucCreditorSelector1.Appearance.BackColor")));
			this.ucCreditorSelector1.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.ucCreditorSelector1, "ucCreditorSelector1");
			this.ucCreditorSelector1.Name = "ucCreditorSelector1";
			// 
			// dateEditTo
			// 
			resources.ApplyResources(this.dateEditTo, "dateEditTo");
			this.dateEditTo.Name = "dateEditTo";
			this.dateEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.Buttons"))))});
			this.dateEditTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Buttons"))))});
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// lblCurrency
			// 
			resources.ApplyResources(this.lblCurrency, "lblCurrency");
			this.lblCurrency.Name = "lblCurrency";
			// 
			// panelBottom
			// 
			this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelBottom.Controls.Add(this.printButton1);
			this.panelBottom.Controls.Add(this.previewButton1);
			this.panelBottom.Controls.Add(this.sbtnClose);
			this.panelBottom.Controls.Add(this.sbtnToggleOptions);
			this.panelBottom.Controls.Add(this.sbtnInquiry);
			resources.ApplyResources(this.panelBottom, "panelBottom");
			this.panelBottom.Name = "panelBottom";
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
			// sbtnClose
			// 
			this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.sbtnClose, "sbtnClose");
			this.sbtnClose.Name = "sbtnClose";
			this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
			// 
			// sbtnToggleOptions
			// 
			resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
			this.sbtnToggleOptions.Name = "sbtnToggleOptions";
			this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOptions_Click);
			// 
			// sbtnInquiry
			// 
			resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
			this.sbtnInquiry.Name = "sbtnInquiry";
			this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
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
			this.xtraTabPage1.Controls.Add(this.gctrReport);
			this.xtraTabPage1.Name = "xtraTabPage1";
			resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
			// 
			// xtraTabPage2
			// 
			this.xtraTabPage2.Controls.Add(this.memoEditCriteria);
			this.xtraTabPage2.Name = "xtraTabPage2";
			resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
			// 
			// memoEditCriteria
			// 
			resources.ApplyResources(this.memoEditCriteria, "memoEditCriteria");
			this.memoEditCriteria.Name = "memoEditCriteria";
			this.memoEditCriteria.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEditCriteria.Properties.Appearance.Font")));
			this.memoEditCriteria.Properties.Appearance.Options.UseFont = true;
			this.memoEditCriteria.Properties.ReadOnly = true;
			this.memoEditCriteria.UseOptimizedRendering = true;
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
			this.barReportOptions,
			this.barBtnViewSourceDocument});
			this.barManager1.MainMenu = this.bar1;
			this.barManager1.MaxItemId = 4;
			this.barManager1.QueryShowPopupMenu += new DevExpress.XtraBars.QueryShowPopupMenuEventHandler(this.barManager1_QueryShowPopupMenu);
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
			new DevExpress.XtraBars.LinkPersistInfo(this.barReportOptions, true)});
			this.barSubItem1.MergeOrder = 1;
			this.barSubItem1.Name = "barSubItem1";
			// 
			// barBtnDesignReport
			// 
			resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
			this.barBtnDesignReport.Id = 1;
			this.barBtnDesignReport.Name = "barBtnDesignReport";
			this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barDesignReport_ItemClick);
			// 
			// barReportOptions
			// 
			resources.ApplyResources(this.barReportOptions, "barReportOptions");
			this.barReportOptions.Id = 2;
			this.barReportOptions.Name = "barReportOptions";
			this.barReportOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barReportOptions_ItemClick);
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
			// barBtnViewSourceDocument
			// 
			resources.ApplyResources(this.barBtnViewSourceDocument, "barBtnViewSourceDocument");
			this.barBtnViewSourceDocument.Id = 3;
			this.barBtnViewSourceDocument.Name = "barBtnViewSourceDocument";
			this.barBtnViewSourceDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnViewSourceDocument_ItemClick);
			// 
			// popupMenuReport
			// 
			this.popupMenuReport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.barBtnViewSourceDocument)});
			this.popupMenuReport.Manager = this.barManager1;
			this.popupMenuReport.Name = "popupMenuReport";
			// 
			// panelHeader1
			// 
			resources.ApplyResources(this.panelHeader1, "panelHeader1");
			this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
			this.panelHeader1.HelpTopicId = "Outstanding_A_P_Deposit_Report.htm";
			this.panelHeader1.Name = "panelHeader1";
			// 
			// panel2
			// 
			this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panel2.Controls.Add(this.xtraTabControl1);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// FormOutstandingAPDeposit
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.sbtnClose;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panelBottom);
			this.Controls.Add(this.panelCriteria);
			this.Controls.Add(this.panelHeader1);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.KeyPreview = true;
			this.Name = "FormOutstandingAPDeposit";
			this.Load += new System.EventHandler(this.FormOutstandingAPDeposit_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormOutstandingAPDeposit_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvSummary)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
			this.panelCriteria.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gbReport)).EndInit();
			this.gbReport.ResumeLayout(false);
			this.gbReport.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.colEditSortBy.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colEditGroupBy.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gbOther)).EndInit();
			this.gbOther.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnOtherBottom)).EndInit();
			this.pnOtherBottom.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocalCurrency.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
			this.gbFilter.ResumeLayout(false);
			this.gbFilter.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
			this.panelBottom.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
			this.xtraTabControl1.ResumeLayout(false);
			this.xtraTabPage1.ResumeLayout(false);
			this.xtraTabPage2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuReport)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
