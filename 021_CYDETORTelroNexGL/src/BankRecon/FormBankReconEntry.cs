/*
 * Lets a user reconcile bank transactions against a bank statement date: each detail row is ticked
 * or unticked, and the system statement balance, the typed actual balance and their difference are
 * kept up to date in the footer. The constructor binds a BankRecon's master, detail and recon
 * tables to the header controls and the grid, builds two report handlers over its dataset and
 * raises the script hook OnFormInitialize. Load then fills the balances and a default one-month
 * date filter. Ticking, Check All and Uncheck All stamp or clear BankStatementDate with the recon
 * date and add or subtract PaymentAmt from the running statement balance. OK or closing with
 * pending changes saves through BankRecon.Save, and each life-cycle step runs the same named hook
 * first on the form-level script object and then on the BankRecon's own script object.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;

using CYDETOR.Data;
using CYDETOR.XtraUtils;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Document;


namespace CYDETOR.TelroNex.GL.BankRecon {
    public partial class FormBankReconEntry : XtraForm {

        #region FormEventArgs Class

        /// <summary>
        /// Argument object handed to the script hooks; it gives scripts access to the form's header
        /// panel, grid and footer panel, the document's tables, the connection setting and the
        /// current edit mode.
        /// </summary>
        public class FormEventArgs {
            private FormBankReconEntry myForm;
            private BankRecon myBankRecon;

            public FormEventArgs(FormBankReconEntry form, BankRecon bankRecon) {
                myForm = form;
                myBankRecon = bankRecon;
            }

            public FormBankReconEntry Form { get { return myForm; } }
            public PanelControl HeaderPanel { get { return myForm.panelHeader;  } }
            public DevExpress.XtraGrid.GridControl GridControl { get { return myForm.myGridControl; } }
            public PanelControl FooterPanel { get { return myForm.pnlFooter; } }
            public BankRecon BankRecon { get { return myBankRecon; } }
            public System.Data.DataTable MasterTable { get { return myBankRecon.DataTableMaster; } }
            public System.Data.DataTable DetailTable { get { return myBankRecon.DataTableDetail; } }
            /// <summary>
            /// Maps the document's action onto the shared window mode; any action other than New or
            /// Edit is reported as View.
            /// </summary>
            public EditWindowMode EditWindowMode {
                get {
                    if (myBankRecon.Action == BankReconAction.New) {
                        return EditWindowMode.New;
                    } else if (myBankRecon.Action == BankReconAction.Edit) {
                        return EditWindowMode.Edit;
                    } else {
                        return EditWindowMode.View;
                    }
                }
            }
            public DBSetting DBSetting { get { return myForm.myDBSetting; } }
        }

        /// <summary>
        /// The subclasses add no members; each one only marks which hook (initialize, data binding,
        /// show, closed) is being raised, so a script can tell them apart by type.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs {
            public FormInitializeEventArgs(FormBankReconEntry form, BankRecon bankRecon) : base(form, bankRecon) {
            }
        }

        public class FormDataBindingEventArgs : FormEventArgs {
            public FormDataBindingEventArgs(FormBankReconEntry form, BankRecon bankRecon) : base(form, bankRecon) {
            }
        }

        public class FormShowEventArgs : FormEventArgs {
            public FormShowEventArgs(FormBankReconEntry form, BankRecon bankRecon) : base(form, bankRecon) {
            }
        }

        public class FormClosedEventArgs : FormEventArgs {
            public FormClosedEventArgs(FormBankReconEntry form, BankRecon bankRecon) : base(form, bankRecon) {
            }
        }

        #endregion

        /// <summary>
        /// Connection setting used for every query, setting lookup, report and activity log entry
        /// made by this form.
        /// </summary>
        private readonly DBSetting myDBSetting;
        /// <summary>
        /// Set by grid edits, ticks and leaving the actual balance field; Closing asks to save only
        /// while this is true, and Load clears it at the end.
        /// </summary>
        private bool myIsModified = false;
        private BankRecon myBankRecon = null;
        private readonly BankReconciliationReport myReportHandler = null;
        private readonly BankReconciledTransactionReport myBankReconciledTransactionReportHandler = null;
        /// <summary>
        /// Statement date read once from the first row of the recon table; ticking stamps rows with
        /// it, and the filters and colouring compare rows against it.
        /// </summary>
        private readonly DateTime myReconDate;
        /// <summary>
        /// Running system statement balance: it starts from the constructor argument and is raised
        /// or lowered by PaymentAmt each time a row is ticked or unticked.
        /// </summary>
        private decimal myBankStatementBalance;
        /// <summary>
        /// Last accepted actual balance; restored into the text box when the typed text fails to
        /// parse.
        /// </summary>
        private decimal myActualBalance;
        private decimal myAccountBalance;
        /// <summary>
        /// Actual balance minus statement balance, recomputed by BankStatementBalanceLabelChange.
        /// </summary>
        private decimal myDifference;
        /// <summary>
        /// Tracks which mouse button was pressed on the grid, so a double-click opens a document
        /// only for the left button.
        /// </summary>
        private readonly MouseDownHelper myMouseDownHelper;
        /// <summary>
        /// Set when the actual balance text changes and passed to BankRecon.Save along with the
        /// balance.
        /// </summary>
        private bool myChange = false;
        private readonly DecimalNumberFormatInfo myFormatInfo;
        private readonly ScriptObject myScriptObject;
        
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

        /// <summary>
        /// Setting the balance also writes it, currency-formatted, into the footer text box, which
        /// is why the constructor assigns it only after myDecimalSetting exists.
        /// </summary>
        private decimal AccountBalance
        {
            get
            {
                return myAccountBalance;
            }
            set
            {
                myAccountBalance = value;
                txtedtAccBalance.Text = myDecimalSetting.FormatCurrency(myAccountBalance);
            }
        }

        /// <summary>
        /// The order matters: the decimal setting must be loaded before AccountBalance is assigned,
        /// the recon table must hold at least one row for the statement date read, and SetBankRecon
        /// must have run before the script hooks receive the document.
        /// </summary>
        public FormBankReconEntry(BankRecon bankRecon, DBSetting dbSetting, decimal accBalance, decimal bankStatBalance, decimal actualBalance) {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "BankReconEditForm");
            myFormatInfo = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting).GetCurrencyDisplayFormatInfo();
            // Reads row 0 of the recon table; an empty recon table would throw here.
            myReconDate = CYDETOR.Data.Convert.ToDateTime(bankRecon.DataTableRecon.Rows[0]["BankStatementDate"]);
            
            AccountBalance = accBalance;
            myBankStatementBalance = bankStatBalance;
            myActualBalance = actualBalance;
            // Starts unchanged; only later edits of the actual balance text set this again.
            myChange = false;

            SetBankRecon(bankRecon);

            myReportHandler = new BankReconciliationReport(myDBSetting, bankRecon.BankReconDataSet);
            myBankReconciledTransactionReportHandler = new BankReconciledTransactionReport(myDBSetting, bankRecon.BankReconDataSet);

            myMouseDownHelper = new MouseDownHelper();
            // Right-click also selects the row under the cursor, so the context menu acts on the
            // row that was clicked.
            myMouseDownHelper.Init(gridViewBankReconDetail);
            GridViewUtils.EnableRightMouseDownAsRowSelect(gridViewBankReconDetail);

            FormInitializeEventArgs e = new FormInitializeEventArgs(this, myBankRecon);
            // The form-level script runs first, then the document's own script, with the same
            // arguments; every other hook in this form keeps this order.
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
            myBankRecon.ScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <summary>
        /// Does nothing when given the instance already shown; otherwise it rebinds the grid and
        /// header controls, raises OnDataBinding and refreshes button states and caption.
        /// </summary>
        private void SetBankRecon(BankRecon newBankRecon) {
            if (myBankRecon != newBankRecon) {
                myBankRecon = newBankRecon;
                myGridControl.DataSource = myBankRecon.DataTableDetail;
                // Registers gvSubDetail as the view for child rows, so each detail row can be
                // expanded into its related rows.
                myGridControl.LevelTree.Nodes.Add("Bank Slip Bank Trans", gvSubDetail);
                
                // master data table
                txtedtdescription.DataBindings.Clear();
                // Each binding is cleared before it is added because a control allows only one
                // binding per property; adding a second would throw.
                txtedtdescription.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", myBankRecon.DataTableMaster, "Description"));
                txtedtBankAccount.DataBindings.Clear();
                txtedtBankAccount.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", myBankRecon.DataTableMaster, "AccNo"));
                txtedtCurrencyCode.DataBindings.Clear();
                txtedtCurrencyCode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", myBankRecon.DataTableMaster, "CurrencyCode"));
                dateEdtStatementDate.DataBindings.Clear();
                // The statement date is bound to the recon table, not the master table like the
                // other header fields.
                dateEdtStatementDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", myBankRecon.DataTableRecon, "BankStatementDate"));
                
                FormDataBindingEventArgs e = new FormDataBindingEventArgs(this, myBankRecon);
                myScriptObject.RunMethod("OnDataBinding", new Type[] { e.GetType() }, new object[] { e });
                myBankRecon.ScriptObject.RunMethod("OnDataBinding", new Type[] { e.GetType() }, new object[] { e });

                SetControlState();
            }
        }

        /// <summary>
        /// Switches the form between viewing and editing: in View mode the footer is read-only,
        /// Check All and Uncheck All are disabled, Edit is shown, OK is hidden and Cancel reads
        /// Close; in other modes the reverse.
        /// </summary>
        private void SetControlState()
        {

            bool isView = (myBankRecon.Action == BankReconAction.View);

            CYDETOR.Controls.Utils.SetReadOnly(pnlFooter.Controls, isView);
            sbtnCheckAll.Enabled = !isView;            
            sbtnUncheckAll.Enabled = !isView;
            btnEdit.Visible = isView;
            panelOK.Visible = !isView;
                    
            // cancel / close button            
            if (isView) { btnCancel.Text = Localizer.GetString(BankReconStringId.Code_Close); }
            else { btnCancel.Text = Localizer.GetString(BankReconStringId.Code_Cancel); }

            SetWindowCaption();
        }

        /// <summary>
        /// Builds the caption as a mode prefix plus the localized title with the account number,
        /// and writes an activity log entry for View and Edit but not for New.
        /// </summary>
        private void SetWindowCaption() {
            CYDETOR.TelroNex.Document.Document.CreateDocument(myDBSetting);
            string caption = Localizer.GetString(BankReconStringId.Code_BankReconciliation, myBankRecon.AccNo);

            if (myBankRecon.Action == BankReconAction.View) {                
                caption = Localizer.GetString(BankReconStringId.Code_View) + caption;
                TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(BankReconStringId.ViewBankReconciliation, myUserAuthentication.LoginUserID,
                    myBankRecon.AccNo), "");
            }
            else if (myBankRecon.Action == BankReconAction.Edit) {
                caption = Localizer.GetString(BankReconStringId.Code_Edit) + caption;
                TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(BankReconStringId.ViewBankReconciliationInEditMode, myUserAuthentication.LoginUserID,
                    myBankRecon.AccNo), "");
            }
            else {
                caption = Localizer.GetString(BankReconStringId.Code_New) + caption;
            }
            // The caption helper returns a caption made distinct among open windows, so two forms
            // on the same account can be told apart.
            Text = TelroNex.WinForms.FormHelper.SetUniqueWindowCaption(caption, this);
        }

        /// <summary>
        /// The actual balance text is filled before the balance labels are computed, because
        /// BankStatementBalanceLabelChange parses it.
        /// </summary>
        private void FormBankReconEntry_Load(object sender, EventArgs e) {
            
            txtedtActualBalance.Text = myDecimalSetting.FormatCurrency(myActualBalance);
            new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gridViewBankReconDetail);
            InitFormControls();

            //set the date default to this date
            chkedtShowAllDate.Checked = true;
            // The default range ends on the statement date and reaches back about one month; it
            // only takes effect once Show All Dates is unticked.
            dtedtTo.DateTime = myReconDate;
            // When the statement date is the last day of its month, the next day is the 1st; one
            // month before that 1st is the 1st of the statement month, so a 30th in a 30-day month
            // gives the 1st to the 30th of that month. Otherwise the range starts the day after
            // the same day of the previous month, so a 15th gives the 16th of the previous month
            // through the 15th.
            if (dtedtTo.DateTime.AddDays(1).Day == 1)
            {
                // need to ensure the range of the date filter is of the same month
                dtedtFrom.DateTime = dtedtTo.DateTime.AddDays(1).AddMonths(-1);
            }
            else
            {
                // For a month-end date this branch could reach into the previous month (the 28th
                // of a 28-day month would give the 29th of the month before), which is why month
                // ends take the other branch.
                dtedtFrom.DateTime = dtedtTo.DateTime.AddMonths(-1).AddDays(1);
            }

            BankStatementBalanceLabelChange();
            // Cleared last because filling the fields above can fire events that set it, and the
            // freshly loaded document should count as unchanged.
            myIsModified = false;
        }

        /// <summary>
        /// Redisplays the statement balance, parses the typed actual balance and shows the
        /// difference; returns false and restores the last accepted value when the text cannot be
        /// parsed, so callers can block leaving the field.
        /// </summary>
        public bool BankStatementBalanceLabelChange() {

            txtedtStatementBalance.Text = myDecimalSetting.FormatCurrency(myBankStatementBalance);
            
            // A blank field keeps the previous actual balance instead of failing.
            if (txtedtActualBalance.Text.Trim() != "") {
                decimal? actualBalance = GetActualBalance();
                if (actualBalance == null) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(BankReconStringId.ErrorMessage_InvalidInput));

                    txtedtActualBalance.Text = myDecimalSetting.FormatCurrency(myActualBalance);
                    txtedtActualBalance.Focus();
                    
                    return false;
                }
                myActualBalance = actualBalance.Value;
            }

            txtedtActualBalance.Text = myDecimalSetting.FormatCurrency(myActualBalance);
            
            // For example, an actual balance of 1,000.00 against a statement balance of 950.00
            // gives 50.00, drawn in red; only an exact zero is drawn in black.
            myDifference = myActualBalance - myBankStatementBalance;
           
            if (myDifference == 0) {
                txtedtDifference.ForeColor = System.Drawing.Color.Black;
            } else {
                txtedtDifference.ForeColor = System.Drawing.Color.Red;
            }

            txtedtDifference.Text = myDecimalSetting.FormatCurrency(myDifference);

            return true;
        }

        /// <summary>
        /// Registers the display format (date or currency) of each named field with the shared
        /// control helper, which then applies it to the form's matching controls and columns.
        /// </summary>
        private void InitFormControls() {
            var ctrlUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting);
            ctrlUtil.AddField("BankStatementDate", "Date");
            ctrlUtil.AddField("DocDate", "Date");
            ctrlUtil.AddField("ActualBankStatementBalance", "Currency");
            ctrlUtil.AddField("AccountBalance", "Currency");
            ctrlUtil.AddField("PaymentAmt", "Currency");
            ctrlUtil.AddField("Debit", "Currency");
            ctrlUtil.AddField("Credit", "Currency");
            ctrlUtil.InitControls(this);
        }

        /// <summary>
        /// Returns true only when BankRecon.Save completes; every failure is reported to the user
        /// here, so callers only decide whether to close.
        /// </summary>
        private bool Save(decimal actualBalance) {
            bool successful = false;

            // Pending grid edits are pushed into the detail table first so they are part of what
            // gets saved.
            AcceptEdit();

            try {
                myBankRecon.Save(actualBalance, myChange);
                successful = true;
                
            } catch (System.Data.DBConcurrencyException) {
                // On a concurrency conflict the account is reloaded to tell a deleted record
                // (reload returns null) from one changed by another user; if the reload itself
                // throws, a combined deleted-or-modified message is shown instead.
                string accNo = myBankRecon.DataTableMaster.Rows[0]["AccNo"].ToString();
                try {
                    if (myBankRecon.Command.Edit(accNo, DateTime.Today) == null) {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(BankReconStringId.ErrorMessage_RecordWasDeleted));
                    } else {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(BankReconStringId.ErrorMessage_ModifiedByOther));
                    }
                } catch {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(BankReconStringId.ErrorMessage_DeletedOrModified));
                }
            } catch (AppException ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }

            return successful;
        }

        /// <summary>
        /// Parses with the currency format of the decimal setting; signs, surrounding spaces,
        /// thousands separators, a decimal point and parentheses are accepted, so "(1,234.50)"
        /// reads as -1234.50. A currency symbol or exponent is not in the allowed styles and makes
        /// the parse fail, which returns null.
        /// </summary>
        private decimal? GetActualBalance() {
            decimal actualBalance;
            if (!decimal.TryParse(txtedtActualBalance.Text, System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite | System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowTrailingSign | System.Globalization.NumberStyles.AllowParentheses | System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowThousands, myFormatInfo, out actualBalance)) {
                return null;
            }
            return actualBalance;
        }

        /// <summary>
        /// Variant for reports and report design: unparsable text counts as 0 instead of stopping
        /// the action.
        /// </summary>
        private decimal AlwaysGetActualBalance() {
            var actualBalance = GetActualBalance();
            if (actualBalance == null) { return 0; }
            return actualBalance.Value;
        }

        /// <summary>
        /// OK carries DialogResult.OK from the designer, so a failed save must reset it to None, or
        /// the dialog would close anyway.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            var actualBalance = GetActualBalance();
            if (actualBalance == null) {
                CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(BankReconStringId.ErrorMessage_InvalidNumberFormat));
                txtedtActualBalance.Focus();
                return;
            }

            if (Save(actualBalance.Value)) { Close(); }
            else { DialogResult = DialogResult.None; }
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        /// View mode returns before the save prompt, which also skips the OnFormClosed hooks below.
        /// </summary>
        private void FormBankReconEntry_Closing(object sender, CancelEventArgs e) {

            if (myBankRecon.Action == BankReconAction.View) { return; }

            AcceptEdit();
            if (myIsModified) {
                this.Activate();
                // Yes saves and cancels the close if the balance is unparsable or the save fails;
                // No closes without saving; any other answer keeps the form open.
                DialogResult dr = AppMessage.ShowConfirmSaveChangesMessage();
                if (dr == DialogResult.Yes) {
                    var actualBalance = GetActualBalance();
                    if (actualBalance == null) {
                        e.Cancel = true;
                    } else {
                        e.Cancel = !Save(actualBalance.Value);
                    }
                } else if (dr == DialogResult.No) {
                } else {
                    e.Cancel = true;
                }
            }

            // The closed hooks run only when the form will really close.
            if (!e.Cancel) {
                FormClosedEventArgs fe = new FormClosedEventArgs(this, myBankRecon);
                myScriptObject.RunMethod("OnFormClosed", new Type[] { fe.GetType() }, new object[] { fe });
                myBankRecon.ScriptObject.RunMethod("OnFormClosed", new Type[] { fe.GetType() }, new object[] { fe });
            }
        }

        /// <summary>
        /// F3 acts as a save shortcut outside View mode; Validate first runs validation of the
        /// focused control, so a bad actual balance stops it before OK is pressed. The form
        /// receives the key because KeyPreview is set.
        /// </summary>
        private void FormBankReconEntry_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.F3) {
                if (myBankRecon.Action != BankReconAction.View && Validate()) {
                    btnOK.PerformClick();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Commits any cell editor still open in the detail grid into its data row.
        /// </summary>
        private void AcceptEdit() {
            GridViewUtils.UpdateData(gridViewBankReconDetail);
        }

        /// <summary>
        /// The From/To panel is usable only while Show All Dates is unticked.
        /// </summary>
        private void chkedtShowAll_CheckedChanged(object sender, EventArgs e) {
            pnlshowalldate.Enabled = !chkedtShowAllDate.Checked;
            SetFilter();
        }

        /// <summary>
        /// Builds the row filter of the detail table's default view from the three check boxes.
        /// Unreconciled plus other dates shows rows with no statement date or a different one;
        /// unreconciled alone shows rows with no statement date; other dates alone shows every row;
        /// neither shows only rows reconciled on this statement date. Unless Show All Dates is
        /// ticked, a DocDate range condition is then joined with AND.
        /// </summary>
        private void SetFilter()
        {
            //insert all conditions in `str`
            string str;

            if (chkboxShowUntick.Checked)
            {
                if (chkboxShowOtherDate.Checked)
                {
                    str = string.Format("((BankStatementDate IS NULL) OR (BankStatementDate <> '{0}'))", myReconDate.ToString("yyyy-MM-dd"));
                }
                else
                {
                    str = "(BankStatementDate IS NULL)";
                }
            }
            else
            {
                if (chkboxShowOtherDate.Checked)
                {
                    str = "";
                }
                else
                {
                    str = string.Format("(BankStatementDate = '{0}')", myReconDate.ToString("yyyy-MM-dd"));                    
                }
            }

            if (!chkedtShowAllDate.Checked) 
            {
                // The AND is added only when there is a preceding condition, since the "other
                // dates only" case leaves the string empty.
                if (str.Length > 0)
                {
                    str += " AND ";
                }

                str += string.Format("DocDate >= '{0}' AND DocDate <= '{1}'", dtedtFrom.DateTime.ToString("yyyy-MM-dd"), dtedtTo.DateTime.ToString("yyyy-MM-dd"));                
            }


            System.Data.DataView dv = myBankRecon.DataTableDetail.DefaultView;
            // Assigning only on change avoids re-filtering the view and refreshing the grid when
            // nothing differs.
            if (dv.RowFilter != str) {
                dv.RowFilter = str;
            }
        }

        /// <summary>
        /// Both the unreconciled and the other-dates check boxes are wired to this handler, so
        /// either one rebuilds the filter.
        /// </summary>
        private void chkboxShowUntick_CheckedChanged(object sender, EventArgs e) {
            SetFilter();
        }

        private void gridViewBankReconDetail_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e) {
            
            myIsModified = true;
        }

        /// <summary>
        /// Paints in Khaki the rows already reconciled on a different statement date, except for
        /// the focused cell, which keeps its focus colour.
        /// </summary>
        private void gridViewBankReconDetail_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e) {
            var row = gridViewBankReconDetail.GetDataRow(e.RowHandle);
            if (row == null) { return; }

            if (gridViewBankReconDetail.FocusedRowHandle != e.RowHandle || gridViewBankReconDetail.FocusedColumn != e.Column) {
                if (row["BankStatementDate"] != DBNull.Value && CYDETOR.Data.Convert.ToDateTime(row["BankStatementDate"]) != myReconDate) {
                    e.Appearance.BackColor = System.Drawing.Color.Khaki;
                }
            }
        }

        /// <summary>
        /// For the tick column, clears the cell's button area when the row has no child rows in the
        /// BankSlipBankTrans relation, so no expand button is drawn for rows without related
        /// records.
        /// </summary>
        private void gridViewBankReconDetail_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
            if (e.Column == colTick) {
                var row = gridViewBankReconDetail.GetDataRow(e.RowHandle);
                if (row != null) {
                    if (row.GetChildRows("BankSlipBankTrans").Length == 0) {
                        ((DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo)e.Cell).CellButtonRect = System.Drawing.Rectangle.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// A left-button double-click on any column except the tick opens the row's source
        /// document, provided the user holds the drill-down right and passes the account filter
        /// below.
        /// </summary>
        private void gridViewBankReconDetail_DoubleClick(object sender, EventArgs e) {
            if (!myMouseDownHelper.IsLeftMouseDown) { return; }

            var bankReconDetailRow = gridViewBankReconDetail.GetDataRow(gridViewBankReconDetail.FocusedRowHandle);
            if (bankReconDetailRow == null) { return; }

            var hitInfo = GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)sender);
            if (hitInfo.Column != colTick) {
                if (hitInfo.InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                    System.Data.DataRow dataRow = myDBSetting.GetFirstDataRow("Select FilterByAccNo From Users Where UserID=?", myUserAuthentication.LoginUserID);

                    // The account check applies only when the filter-by-account module is enabled
                    // and the user row is found; otherwise the document opens at once.
                    if (!TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.FilterByAccount.Enable || dataRow == null) 
                    {
                        GoToDocument();
                    }
                    else
                    {
                        var isDeny = true;
                        // For a user filtered by account, the document opens only if at least one
                        // of the user's allowed account numbers appears among the GL lines of that
                        // source document; the comparison is case-sensitive, and the loops stop at
                        // the first match. If no account matches, nothing opens and no message is
                        // shown.
                        if (CYDETOR.Data.Convert.TextToBoolean(dataRow["FilterByAccNo"]))
                        {
                            var dAccNo = myDBSetting.GetDataTable("Select AccNo From UsersAccNo Where UserID=?", false, myUserAuthentication.LoginUserID);

                            var dAccNoUsed = myDBSetting.GetDataTable("Select AccNo From GLDTL WHERE SourceType =? AND SourceKey =?", false, bankReconDetailRow["SourceType"].ToString(), bankReconDetailRow["SourceKey"].ToString());

                            foreach (System.Data.DataRow row in dAccNo.Rows)
                            {
                                var accNo = row["AccNo"].ToString();

                                foreach (System.Data.DataRow rw in dAccNoUsed.Rows)
                                {
                                    if (string.Compare(accNo, rw["AccNo"].ToString(), false) == 0)
                                    {
                                        isDeny = false;
                                        break;
                                    }
                                }

                                if (!isDeny) break;
                            }


                            if (!isDeny) GoToDocument();
                        }
                        else
                        {
                            GoToDocument(); 
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Keeps focus in the field while the text is unparsable; the form is marked modified even
        /// when the value is accepted unchanged.
        /// </summary>
        private void txtedtActualBalance_Validating(object sender, CancelEventArgs e) {
            e.Cancel = !BankStatementBalanceLabelChange();
            myIsModified = true;
        }

        /// <summary>
        /// Any change to the text flags the balance as changed for the next save.
        /// </summary>
        private void txtedtActualBalance_EditValueChanged(object sender, EventArgs e) {
            myChange = true;
        }

        /// <summary>
        /// Requires the preview right, then asks which report to show; both branches build report
        /// info with the print and export right codes and run BeforePreviewDocument so scripts can
        /// set AllowPrint and AllowExport, which the print and export checks later read from the
        /// Tag.
        /// </summary>
        private void sbtnPreview3_Click(object sender, EventArgs e) {            
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_BANK_RECON_PREVIEW", this)) { return; }

            // Cancelling the report type dialog does nothing.
            using (FormSelectReportType form = new FormSelectReportType()) {
                if (form.ShowDialog() == DialogResult.OK) {
                    if (form.reportType == BankReconReportType.BankReconciliationReport) { 
                        Cursor oldCursor = Cursor.Current;
                        Cursor.Current = Cursors.WaitCursor;

                        var reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(BankReconStringId.BankReconciliationReport),
                            "GL_BANK_RECON_PRINT", "GL_BANK_RECON_EXPORT", "");
                        reportInfo.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
                        reportInfo.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);

                        BeforePreviewDocumentEventArgs evArgs = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);

                        myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { evArgs.GetType() }, new object[] { evArgs });
                        myBankRecon.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { evArgs.GetType() }, new object[] { evArgs });

                        reportInfo.Tag = evArgs;

                        // The report data source is built from the stored account and statement
                        // balances and the current actual balance text, with 0 used if that text
                        // does not parse.
                        CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Bank Reconciliation", myReportHandler.GetReportDesignerDataSource(myAccountBalance, myBankStatementBalance, AlwaysGetActualBalance()), myDBSetting, true, false, myReportHandler.ReportOption, reportInfo);
                    
                        Cursor.Current = oldCursor;
                    }
                    else 
                    {
                        // preview Bank Reconciled Transaction Report
                        Cursor oldCursor = Cursor.Current;
                        Cursor.Current = Cursors.WaitCursor;                        
                        
                        var reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(BankReconStringId.BankReconciliationReport),
                           "GL_BANK_RECON_PRINT", "GL_BANK_RECON_EXPORT", "");
                        reportInfo.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
                        reportInfo.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);

                        BeforePreviewDocumentEventArgs evArgs = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);

                        myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { evArgs.GetType() }, new object[] { evArgs });
                        myBankRecon.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { evArgs.GetType() }, new object[] { evArgs });

                        reportInfo.Tag = evArgs;

                        CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Bank Reconciled Transaction", myBankReconciledTransactionReportHandler.GetReportDesignerDataSource(myAccountBalance, myBankStatementBalance, AlwaysGetActualBalance()), myDBSetting, true, false, myBankReconciledTransactionReportHandler.ReportOption, reportInfo);

                        Cursor.Current = oldCursor;
                    }
                }
            }
        }

        /// <summary>
        /// Called before printing from a preview: the script's AllowPrint flag can block it, and
        /// when the printed-document policy is on and this document has been printed before, the
        /// print right is checked again with a reprint message.
        /// </summary>
        private bool CheckBeforePrint(TelroNex.Report.ReportInfo reportInfo)
        {

            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint) { return false; }

            if (TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "BC", reportInfo.DocKey) > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("GL_BANK_RECON_PRINT", this, Localizer.GetString(CYDETOR.TelroNex.BaseStringId.ReprintNotAllowed)))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Same as the print check but for export, using AllowExport and the export right.
        /// </summary>
        private bool CheckBeforeExport(TelroNex.Report.ReportInfo reportInfo)
        {

            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport) { return false; }

            if (TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "BC", reportInfo.DocKey) > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("GL_BANK_RECON_EXPORT", this, Localizer.GetString(CYDETOR.TelroNex.BaseStringId.ReexportNotAllowed)))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Opens the designer for the reconciliation report with the current balances;
        /// barButtonItem3 does the same for the reconciled transaction report.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            myReportHandler.DesignReport(myAccountBalance, myBankStatementBalance, AlwaysGetActualBalance());
        }

        private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            myBankReconciledTransactionReportHandler.DesignReport(myAccountBalance, myBankStatementBalance, AlwaysGetActualBalance());
        }

        /// <summary>
        /// Prints directly after the print right check and a report type choice; unlike preview, no
        /// BeforePreviewDocument hook runs and no print or export check handlers are attached.
        /// </summary>
        private void sBtnPrint_Click(object sender, EventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_BANK_RECON_PRINT", this)) { return; }

            using (FormSelectReportType form = new FormSelectReportType()) {
                if (form.ShowDialog() == DialogResult.OK) {
                    if (form.reportType == BankReconReportType.BankReconciliationReport) { 
                        Cursor oldCursor = Cursor.Current;
                        Cursor.Current = Cursors.WaitCursor;

                        var reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(BankReconStringId.BankReconciliationReport),
                            "GL_BANK_RECON_PRINT", "GL_BANK_RECON_EXPORT", "");


                        CYDETOR.TelroNex.Report.ReportTool.PrintReport("Bank Reconciliation", myReportHandler.GetReportDesignerDataSource(myAccountBalance, myBankStatementBalance, AlwaysGetActualBalance()), myDBSetting, true, myReportHandler.ReportOption, reportInfo);
                    
                        Cursor.Current = oldCursor;
                    }
                    else 
                    {
                        // print Bank Reconciled Transaction Report
                        Cursor oldCursor = Cursor.Current;
                        Cursor.Current = Cursors.WaitCursor;

                        var reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(BankReconStringId.BankReconciliationReport),
                            "GL_BANK_RECON_PRINT", "GL_BANK_RECON_EXPORT", "");

                        CYDETOR.TelroNex.Report.ReportTool.PrintReport("Bank Reconciled Transaction", myBankReconciledTransactionReportHandler.GetReportDesignerDataSource(myAccountBalance, myBankStatementBalance, AlwaysGetActualBalance()), myDBSetting, true, myBankReconciledTransactionReportHandler.ReportOption, reportInfo);

                        Cursor.Current = oldCursor;
                    }
                }
            }
        }

        /// <summary>
        /// Edits and stores the options of the reconciliation report handler only; the reconciled
        /// transaction handler's options are not touched here.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            CYDETOR.TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(myReportHandler.ReportOption);
            myReportHandler.SaveReportOption();
        }


        /// <summary>
        /// Switches a viewed reconciliation into edit mode when the user holds the edit right;
        /// SetControlState then updates the buttons, the caption and the activity log for Edit.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_BANK_RECON_EDIT", this)) { return; }

            myBankRecon.Edit();
            SwitchToEditMode();

            SetControlState();
        }

        /// <summary>
        /// Only the grid's popup menu is handled here: without the drill-down right it is
        /// suppressed; over a row it shows View Source Document; over the column header or group
        /// panel it is suppressed; elsewhere it opens with that item hidden.
        /// </summary>
        private void barManager1_QueryShowPopupMenu(object sender, DevExpress.XtraBars.QueryShowPopupMenuEventArgs e) {
            if (e.Menu != popupMenu1) { return; }

            if (!myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                e.Cancel = true;
                return;
            }

            var hitInfo = GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)myGridControl.FocusedView);
            if (hitInfo.InRow) {
                barBtnViewSourceDocument.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            } else if (hitInfo.InColumnPanel || hitInfo.InGroupPanel) {
                e.Cancel = true;
            } else {
                barBtnViewSourceDocument.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
        }

        /// <summary>
        /// Uses the grid's focused view, which may be the child view, so the document opened is the
        /// one of the focused row at whichever level has focus.
        /// </summary>
        private void GoToDocument() {
            var gridView = (DevExpress.XtraGrid.Views.Grid.GridView)myGridControl.FocusedView;
            var row = gridView.GetDataRow(gridView.FocusedRowHandle);
            if (row != null) {
                string sourceType = row["SourceType"].ToString();
                long sourceKey = CYDETOR.Data.Convert.ToInt64(row["SourceKey"]);

                CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, sourceType, sourceKey);
            }
        }

        private void barBtnViewSourceDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            GoToDocument();
        }

        /// <summary>
        /// Ticks or unticks every row in the detail table's default view, so only rows passing the
        /// current filter are changed. Check affects rows with no statement date; uncheck affects
        /// only rows stamped with this recon date, leaving rows from other dates alone. Each change
        /// adjusts the statement balance by the row's PaymentAmt, e.g. ticking two rows of 100 and
        /// 50 raises it by 150.
        /// </summary>
        private void SetCheckStatus(bool check)
        {
            foreach (System.Data.DataRowView drv in myBankRecon.DataTableDetail.DefaultView) //every record in the detail
            {
                System.Data.DataRow row = drv.Row;

                //status need to change
                if (((row["BankStatementDate"] == DBNull.Value) && check) //if the payment is unchecked & all should be checked
                    || (!check && (CYDETOR.Data.Convert.ToDateTime(row["BankStatementDate"]) == myReconDate))) //if the payment is checked & all should be unchecked
                {
                    //set the check status
                    row["Tick"] = CYDETOR.Data.Convert.BooleanToText(check);

                    // Stamping the recon date is what marks the row as reconciled on this
                    // statement; Tick only mirrors it.
                    if (check)
                    {
                        row["BankStatementDate"] = myReconDate;
                        myBankStatementBalance += CYDETOR.Data.Convert.ToDecimal(row["PaymentAmt"]);
                    }
                    else
                    {
                        row["BankStatementDate"] = DBNull.Value;                        
                        myBankStatementBalance -= CYDETOR.Data.Convert.ToDecimal(row["PaymentAmt"]);
                    }

                    // Ends the row edit so the change reaches the view at once.
                    row.EndEdit();
                }
            }

            // Recomputes the difference from the new statement balance.
            BankStatementBalanceLabelChange();
            
        }

        private void sbtnCheckAll_Click(object sender, EventArgs e) {
            SetCheckStatus(true);
        }

        private void sbtnUncheckAll_Click(object sender, EventArgs e) {
            SetCheckStatus(false);
        }

        /// <summary>
        /// Keeps From no later than To by moving To forward; the To handler moves From back
        /// instead, so the date last edited wins.
        /// </summary>
        private void dtedtFrom_Validated(object sender, EventArgs e) {
            if (dtedtFrom.DateTime > dtedtTo.DateTime) {
                dtedtTo.DateTime = dtedtFrom.DateTime;
            }
            SetFilter();
        }

        private void dtedtTo_Validated(object sender, EventArgs e) {
            if (dtedtFrom.DateTime > dtedtTo.DateTime) {
                dtedtFrom.DateTime = dtedtTo.DateTime;
            }
            SetFilter();
        }

        /// <summary>
        /// The tick column is read-only, so the check editor never toggles the value itself;
        /// ProcessTick flips it. BeginInvoke runs it after the grid has finished handling the
        /// click.
        /// </summary>
        private void repositoryItemCheckEditTick_Click(object sender, EventArgs e) {
            BeginInvoke(new MethodInvoker(ProcessTick));
        }

        /// <summary>
        /// Toggles the focused row between reconciled on this statement date and unreconciled and
        /// adjusts the statement balance by PaymentAmt.
        /// </summary>
        private void ProcessTick() {
            int rowHandle = gridViewBankReconDetail.FocusedRowHandle;
            var row = gridViewBankReconDetail.GetDataRow(rowHandle);
            if (row == null) { return; }            
            
            var isView = myBankRecon.Action == BankReconAction.View;
            // A row already reconciled on a different statement date is treated like View mode and
            // cannot be toggled here.
            if (!isView && row["BankStatementDate"] != DBNull.Value && CYDETOR.Data.Convert.ToDateTime(row["BankStatementDate"]) != myReconDate) { 
                isView = true;
            }

            if (isView) { return; }

            // BeginUpdate and EndUpdate hold off grid repainting while the row's fields change,
            // and the finally block restores painting even if a step throws.
            gridViewBankReconDetail.BeginUpdate();
            try {
                 // set checkbox boolean value
                bool check = !CYDETOR.Data.Convert.TextToBoolean(row["Tick"]);
                row["Tick"] = CYDETOR.Data.Convert.BooleanToText(check);
                if (check) { 
                    // if check is true add to balance
                    row["BankStatementDate"] = myReconDate;
                    myBankStatementBalance += CYDETOR.Data.Convert.ToDecimal(row["PaymentAmt"]); 
                } else { 
                    // if check is false remove from balance
                    row["BankStatementDate"] = DBNull.Value;                    
                    myBankStatementBalance -= CYDETOR.Data.Convert.ToDecimal(row["PaymentAmt"]); 
                }

                row.EndEdit();

                BankStatementBalanceLabelChange();
                myIsModified = true;

            } finally {
                gridViewBankReconDetail.EndUpdate();
            }
        }

        delegate void FocusNewRowDelegate(int newRowHandle, int topRowIndex);

        /// <summary>
        /// Raises OnSwitchToEditMode on both script objects after the document has entered edit
        /// mode.
        /// </summary>
        private void SwitchToEditMode() {
            if (myBankRecon != null) {
                FormEventArgs evArgs = new FormEventArgs(this, myBankRecon);
                myScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { evArgs.GetType() }, new object[] { evArgs });
                myBankRecon.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { evArgs.GetType() }, new object[] { evArgs });                
            }
        }

        /// <summary>
        /// OnFormShow fires each time the form becomes visible, not only the first time.
        /// </summary>
        private void FormBankReconEntry_VisibleChanged(object sender, EventArgs e) {
            if (Visible) {
                FormShowEventArgs evArgs = new FormShowEventArgs(this, myBankRecon);
                myScriptObject.RunMethod("OnFormShow", new Type[] { evArgs.GetType() }, new object[] { evArgs });
                myBankRecon.ScriptObject.RunMethod("OnFormShow", new Type[] { evArgs.GetType() }, new object[] { evArgs });
            }
        }

    }
}
