/*
 * Defines the contra window's modes. For FormContraEdit, it builds the controls, binds the header
 * editors to the contra's ARAPContra row and fills one knock-off grid with the debtor's documents
 * and one with the creditor's. StartForm drives each load in order: lookups, clearing and
 * rebinding, a default journal type for new contras, a fresh undo manager, the mode switch,
 * rights, the caption and finally the script's OnFormInitialize. Each grid row merges a document
 * of the party with this contra's knock-off on it, matched by type and key. A ColumnChanged
 * handler keeps PaidAmt within OrgOutstanding and Outstanding in step, while edit handlers refresh
 * the unapplied amounts. Handlers do nothing while myFormLoading is set.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.RegistryID.LastSavedID;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;

namespace CYDETOR.TelroNex.ARAP.Contra
{
    /// <summary>
    /// The modes the contra window passes to its SwitchFormMode(int): 0 edit, 1 view, 2 knock-off
    /// only (an existing contra opened for editing: the debtor, creditor and currency stay fixed,
    /// the knock-offs and the other header fields change).
    /// </summary>
    public static class ContraFormMode
    {
        public const int Edit = 0;
        public const int View = 1;
        public const int KnockOffOnly = 2;
    }

    // The contra window's fields, constructors, start, data binding, knock-off grids and layout.
    // These pieces of FormContraEdit (its designer half among them) are not part of the project:
    // they are written from what FormContraEdit.cs and .2 call, on the contra entity and data
    // access, with a plain layout (header editors in rows, the debtor's documents above the
    // creditor's, the buttons at the bottom). A knock-off grid row holds a document of the debtor
    // (invoice RI, debit note RD) or of the creditor (PB, PD): OrgOutstanding is what the document
    // owes before this contra, PaidAmt what this contra pays of it, Outstanding the rest.
    public partial class FormContraEdit
    {
        private ContraEntity myContra;
        private DBSetting myDBSetting;
        private ContraFormAction myFormAction;
        private FormContraEditOption myEditOption;
        /// <summary>
        /// Made anew by each StartForm over the header table. Its CanUndoChanged event drives
        /// iUndoMaster.
        /// </summary>
        private UndoManager myMasterRecordUndo;
        private MRUHelper myMRUHelper;
        /// <summary>
        /// True during StartForm's loading and binding, so EditValueChanged and CellValueChanged
        /// handlers neither reload grids nor mark the form modified.
        /// </summary>
        private bool myFormLoading;
        /// <summary>
        /// Set by the edit handlers and reset to false at the end of StartForm.
        /// </summary>
        private bool myDataModified;
        private bool myCancelSave;
        private bool bGainLoss;

        private System.ComponentModel.IContainer components;
        private PanelControl panelControl1;
        private XtraTabControl tabControl1;
        private XtraTabPage tabPageMain;
        private XtraTabPage tabPageNote;
        private GridControl gridControl1;
        private GridControl gridControl2;
        private GridView gridView1;
        private GridView gridView2;
        private LookUpEdit lookUpEditDebtorCode;
        private LookUpEdit lookUpEditCreditorCode;
        private LookUpEdit lookUpEditJournalType;
        private LookUpEdit lookUpEditDocNoFormat;
        private LookUpEdit lookUpEditProjNo;
        private LookUpEdit lookUpEditDeptNo;
        private TextEdit textEditDocNo;
        private TextEdit textEditRef;
        private TextEdit textEditNetTotal;
        private TextEdit textEditCurrencyRate;
        private MRUEdit textEditDescription;
        private DateEdit dateEditDocDate;
        private MemoEdit memoEditNote;
        private LabelControl labelDebtorCompany;
        private LabelControl labelCreditorCompany;
        private LabelControl labelCurrency;
        private LabelControl labelUnapplied;
        private LabelControl labelCancelled;
        private CheckEdit checkEditAfterSave;
        private SimpleButton sbtnSave;
        private SimpleButton sbtnSavePreview;
        private SimpleButton sbtnSavePrint;
        private SimpleButton sbtnCancel;
        private SimpleButton sbtnEdit;
        private SimpleButton sbtnDelete;
        private SimpleButton sbtnCancelDoc;
        private SimpleButton sbtnClose;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarButtonItem iUndoMaster;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;

        public FormContraEdit(ContraFormAction action, ContraEntity contra, DBSetting dbSetting)
            : this(action, contra, dbSetting, new FormContraEditOption())
        {
        }

        /// <summary>
        /// The controls must exist before StartForm, because it binds them and fills the grids.
        /// </summary>
        public FormContraEdit(ContraFormAction action, ContraEntity contra, DBSetting dbSetting, FormContraEditOption editOption)
        {
            if (contra == null) throw new ArgumentNullException("contra");
            if (dbSetting == null) throw new ArgumentNullException("dbSetting");
            if (editOption == null) throw new ArgumentNullException("editOption");
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Tag = new MyFilterOption();
            StartForm(action, contra, dbSetting, editOption);
        }

        /// <summary>
        /// Shows the contra in the window (again, when the window is reused): the lookups, the
        /// bound header, both knock-off grids, the mode the action asks for and the script's
        /// OnFormInitialize.
        /// </summary>
        [CYDETOR.Application.StartThreadForm]
        public void StartForm(ContraFormAction action, ContraEntity contra, DBSetting dbSetting, FormContraEditOption editOption)
        {
            myFormAction = action;
            myContra = contra;
            myDBSetting = dbSetting;
            // Unlike the constructor, StartForm accepts a null option (for a reused window) and
            // falls back to a default one.
            myEditOption = editOption == null ? new FormContraEditOption() : editOption;
            myFormLoading = true;
            try
            {
                InitLookupEdits();
                myMRUHelper = MRUHelper.Create(myDBSetting, CYDETOR.TelroNex.Const.MRUConst.ARAPContraDescription, textEditDescription.Properties);
                // Old grid sources and bindings are dropped first, so a reused window does not
                // keep the previous contra's tables bound.
                gridControl1.DataSource = null;
                gridControl2.DataSource = null;
                ClearDataBinding(this.Controls);
                BindDataControls();
                if (myFormAction == ContraFormAction.New)
                {
                    // The last journal type used is filled in only for a new contra that has none
                    // yet and only when one is stored.
                    string lastJournalType = DBRegistry.Create(myDBSetting).GetString(new ARAPContraJournalTypeID());
                    if (lastJournalType.Length > 0 && myContra.JournalType.Length == 0)
                        myContra.JournalType = lastJournalType;
                }
            }
            finally
            {
                // Reset in finally, so a failed load does not leave the handlers switched off.
                myFormLoading = false;
            }

            myMasterRecordUndo = new UndoManager(myContra.ARAPContraTable, true);
            myMasterRecordUndo.CanUndoChanged += new EventHandler(myMasterRecordUndo_CanUndoChanged);
            iUndoMaster.Enabled = false;
            myDataModified = false;

            checkEditAfterSave.Visible = myFormAction == ContraFormAction.New && myEditOption.ShowProceedNewContra;
            // The View action opens the View mode, Edit opens KnockOffOnly, and New (or any other
            // action) opens the full Edit mode.
            if (myFormAction == ContraFormAction.View)
                SwitchFormMode(ContraFormMode.View);
            else if (myFormAction == ContraFormAction.Edit)
                SwitchFormMode(ContraFormMode.KnockOffOnly);
            else
                SwitchFormMode(ContraFormMode.Edit);
            // Runs after SwitchFormMode so that rights can only make more editors read-only than
            // the mode did.
            SetupControls();
            SetWindowCaption();
            // Escape closes the window in view and cancels in the editing modes.
            this.CancelButton = myFormAction == ContraFormAction.View ? sbtnClose : sbtnCancel;

            FormInitializeEventArgs e = new FormInitializeEventArgs(myContra, panelControl1, gridControl1, gridControl2, tabControl1, myFormAction);
            myContra.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), e.GetType() }, new object[] { this, e });
        }

        private void InitLookupEdits()
        {
            DefaultLookupEditBuilder builder = DefaultLookupEditBuilder.GetOrCreate(myDBSetting);
            builder.DebtorLookupEditBuilder.BuildLookupEdit(lookUpEditDebtorCode.Properties, myDBSetting);
            builder.CreditorLookupEditBuilder.BuildLookupEdit(lookUpEditCreditorCode.Properties, myDBSetting);
            builder.JournalTypeLookupEditBuilder.BuildLookupEdit(lookUpEditJournalType.Properties, myDBSetting);
            // The contra's own numbering formats (document type CT).
            new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder("CT").BuildLookupEdit(lookUpEditDocNoFormat.Properties, myDBSetting);
            builder.ProjectLookupEditBuilder.BuildLookupEdit(lookUpEditProjNo.Properties, myDBSetting);
            builder.DepartmentLookupEditBuilder.BuildLookupEdit(lookUpEditDeptNo.Properties, myDBSetting);
        }

        /// <summary>
        /// Binds the header editors to the contra row and fills both knock-off grids with the
        /// debtor's and the creditor's documents.
        /// </summary>
        private void BindDataControls()
        {
            DataTable table = myContra.ARAPContraTable;
            CYDETOR.Controls.Utils.Bind(lookUpEditDebtorCode, table, "DebtorCode");
            CYDETOR.Controls.Utils.Bind(lookUpEditCreditorCode, table, "CreditorCode");
            CYDETOR.Controls.Utils.Bind(lookUpEditJournalType, table, "JournalType");
            CYDETOR.Controls.Utils.Bind(textEditDocNo, table, "DocNo");
            CYDETOR.Controls.Utils.Bind(dateEditDocDate, table, "DocDate");
            CYDETOR.Controls.Utils.Bind(textEditDescription, table, "Description");
            CYDETOR.Controls.Utils.Bind(textEditRef, table, "Ref");
            CYDETOR.Controls.Utils.Bind(textEditNetTotal, table, "NetTotal");
            CYDETOR.Controls.Utils.Bind(textEditCurrencyRate, table, "CurrencyRate");
            CYDETOR.Controls.Utils.Bind(labelCurrency, table, "CurrencyCode");
            // Optional columns are bound only when the contra table has them.
            if (table.Columns.Contains("ProjNo"))
                CYDETOR.Controls.Utils.Bind(lookUpEditProjNo, table, "ProjNo");
            if (table.Columns.Contains("DeptNo"))
                CYDETOR.Controls.Utils.Bind(lookUpEditDeptNo, table, "DeptNo");
            if (table.Columns.Contains("Note"))
                CYDETOR.Controls.Utils.Bind(memoEditNote, table, "Note");
            labelCancelled.Visible = myContra.Cancelled;
            // The button's text follows the cancelled state, so the same button cancels or
            // uncancels.
            sbtnCancelDoc.Text = myContra.Cancelled ? Localizer.GetString(ARAPStringId.Code_UncancelDocument) : Localizer.GetString(ARAPStringId.Code_CancelDocument);

            LoadDebtorDocuments(myContra.DebtorCode);
            LoadCreditorDocuments(myContra.CreditorCode);
            // Runs after both grids are filled, because the label sums their PaidAmt columns.
            UpdateUnappliedAmt();
        }

        private void LoadDebtorDocuments(string debtorCode)
        {
            labelDebtorCompany.Text = "";
            // An empty code clears both the company label and the grid.
            if (debtorCode.Length == 0)
            {
                gridControl1.DataSource = null;
                return;
            }
            ContraData data = ContraDataAccess.Create(myDBSetting).GetDebtorData(debtorCode, myContra.DocDate);
            labelDebtorCompany.Text = data.CompanyName;
            // A cancelled contra gets no documents, so its grid shows only its own knock-offs with
            // nothing outstanding.
            ShowKnockOffDocuments(myContra.Cancelled ? null : data.Documents, myContra.ARContraKnockOffTable, gridControl1);
        }

        private void LoadCreditorDocuments(string creditorCode)
        {
            labelCreditorCompany.Text = "";
            if (creditorCode.Length == 0)
            {
                gridControl2.DataSource = null;
                return;
            }
            ContraData data = ContraDataAccess.Create(myDBSetting).GetCreditorData(creditorCode, myContra.DocDate);
            labelCreditorCompany.Text = data.CompanyName;
            ShowKnockOffDocuments(myContra.Cancelled ? null : data.Documents, myContra.APContraKnockOffTable, gridControl2);
        }

        /// <summary>
        /// Fills a knock-off grid: every document still owing something, or already knocked off
        /// by this contra, with what this contra pays of it. No documents (a cancelled contra):
        /// only the contra's own knock-offs, nothing outstanding.
        /// </summary>
        private void ShowKnockOffDocuments(DataTable documents, DataTable knockOffTable, GridControl grid)
        {
            DataTable table = NewKnockOffTable();
            Hashtable knockOffs = new Hashtable();
            foreach (DataRow ko in knockOffTable.Rows)
            {
                if (ko.RowState == DataRowState.Deleted)
                    continue;
                // The key joins type and DocKey. For example, knock-off type RI on document 1005
                // gives "RI:1005". Only the first knock-off row for a key is kept.
                string key = ko["KnockOffDocType"] + ":" + ko["KnockOffDocKey"];
                if (!knockOffs.Contains(key))
                    knockOffs[key] = ko;
            }
            if (documents != null)
            {
                foreach (DataRow doc in documents.Rows)
                {
                    string key = doc["Type"] + ":" + doc["DocKey"];
                    DataRow ko = (DataRow)knockOffs[key];
                    decimal outstanding = CYDETOR.Data.Convert.ToDecimal(doc["Outstanding"]);
                    // Documents fully paid before this contra and not knocked off by it are left
                    // out.
                    if (outstanding <= 0m && ko == null)
                        continue;
                    decimal paid = ko == null ? 0m : CYDETOR.Data.Convert.ToDecimal(ko["Amount"]);
                    // A document's Outstanding already has this contra's payment taken off, so
                    // adding it back gives OrgOutstanding. For example, Outstanding 300 with a
                    // knock-off of 200 gives OrgOutstanding 500, PaidAmt 200 and Outstanding 300.
                    table.Rows.Add(doc["Type"], doc["DocKey"], doc["DocNo"], doc["DocDate"], doc["NetTotal"],
                        outstanding + paid, paid, outstanding, ko == null ? DBNull.Value : ko["GainLossDate"]);
                    // Removing the matched key leaves only the knock-offs whose document is not in
                    // the list, for the loop below.
                    knockOffs.Remove(key);
                }
            }
            foreach (DataRow ko in knockOffs.Values)
            {
                decimal paid = CYDETOR.Data.Convert.ToDecimal(ko["Amount"]);
                // The document's own figures are not available for these rows. The contra's date
                // stands in for the document date, and OrgAmt, OrgOutstanding and PaidAmt all
                // equal the knock-off amount with nothing outstanding, so the payment can be
                // lowered but never raised.
                table.Rows.Add(ko["KnockOffDocType"], ko["KnockOffDocKey"],
                    ko.Table.Columns.Contains("KnockOffDocNo") ? ko["KnockOffDocNo"] : DBNull.Value,
                    myContra.DocDate, paid, paid, paid, 0m, ko["GainLossDate"]);
            }
            // AcceptChanges makes the filled rows start as Unchanged, so later edits show as
            // Modified.
            table.AcceptChanges();
            grid.DataSource = table;
        }

        /// <summary>The rows of a knock-off grid (see ShowKnockOffDocuments).</summary>
        internal static DataTable NewKnockOffTable()
        {
            DataTable table = new DataTable("KnockOff");
            table.Columns.Add("Type", typeof(string));
            table.Columns.Add("DocKey", typeof(long));
            table.Columns.Add("DocNo", typeof(string));
            table.Columns.Add("DocDate", typeof(DateTime));
            table.Columns.Add("OrgAmt", typeof(decimal));
            table.Columns.Add("OrgOutstanding", typeof(decimal));
            table.Columns.Add("PaidAmt", typeof(decimal));
            table.Columns.Add("Outstanding", typeof(decimal));
            table.Columns.Add("GainLossDate", typeof(DateTime));
            // Every table this method creates carries the clamping handler. Rows.Add callers must
            // pass values in this column order.
            table.ColumnChanged += new DataColumnChangeEventHandler(KnockOffTable_ColumnChanged);
            return table;
        }

        /// <summary>
        /// A paid amount is between zero and what the document owes before this contra; the rest
        /// is what it still owes. Clearing the amount clears the gain/loss date.
        /// </summary>
        internal static void KnockOffTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (e.Column.ColumnName != "PaidAmt")
                return;
            decimal available = CYDETOR.Data.Convert.ToDecimal(e.Row["OrgOutstanding"]);
            decimal paid = CYDETOR.Data.Convert.ToDecimal(e.Row["PaidAmt"]);
            // An out-of-range value is clamped and written back. For example, with OrgOutstanding
            // 500, a typed 600 becomes 500 and a typed -10 becomes 0. That write fires this
            // handler again on the in-range path, which then updates Outstanding, so this pass
            // returns.
            if (paid < 0m || paid > available)
            {
                paid = paid < 0m ? 0m : available;
                e.Row["PaidAmt"] = paid;
                return;
            }
            e.Row["Outstanding"] = available - paid;
            // A payment of zero clears the gain/loss date, so nothing is dated on an unpaid row.
            if (paid == 0m)
                e.Row["GainLossDate"] = DBNull.Value;
        }

        /// <summary>
        /// What is left of the contra's net total on each side after its knock-offs.
        /// </summary>
        private void UpdateUnappliedAmt()
        {
            // Each side is the net total less that grid's payments. For example, a NetTotal of
            // 1000 with A/R payments of 700 and A/P payments of 1000 shows A/R 300 and A/P 0.
            decimal netTotal = myContra.NetTotal;
            labelUnapplied.Text = string.Format("Unapplied: A/R {0}   A/P {1}",
                myContra.DecimalSetting.FormatCurrency(netTotal - SumPaid(gridControl1)),
                myContra.DecimalSetting.FormatCurrency(netTotal - SumPaid(gridControl2)));
        }

        private static decimal SumPaid(GridControl grid)
        {
            // A grid with no table counts as zero paid.
            DataTable table = grid.DataSource as DataTable;
            decimal total = 0m;
            if (table != null)
                foreach (DataRow row in table.Rows)
                    if (row.RowState != DataRowState.Deleted)
                        total += CYDETOR.Data.Convert.ToDecimal(row["PaidAmt"]);
            return total;
        }

        /// <summary>
        /// View mode shows the contra read-only with the view buttons; edit mode lets every field
        /// change; knock-off only keeps the debtor, creditor and currency rate fixed.
        /// </summary>
        private void SwitchFormMode(int mode)
        {
            bool view = mode == ContraFormMode.View;
            sbtnSave.Visible = sbtnSavePreview.Visible = sbtnSavePrint.Visible = sbtnCancel.Visible = !view;
            sbtnEdit.Visible = sbtnDelete.Visible = sbtnCancelDoc.Visible = sbtnClose.Visible = view;
            // Only editors placed directly on the header panel are reached. The note memo sits on
            // a tab page, so it is set on its own below.
            foreach (Control c in panelControl1.Controls)
                if (c is BaseEdit)
                    ((BaseEdit)c).Properties.ReadOnly = view;
            gridView1.OptionsBehavior.Editable = gridView2.OptionsBehavior.Editable = !view;
            // Runs after the general unlock, so in this mode these three editors stay fixed while
            // the rest stay editable.
            if (mode == ContraFormMode.KnockOffOnly)
            {
                lookUpEditDebtorCode.Properties.ReadOnly = true;
                lookUpEditCreditorCode.Properties.ReadOnly = true;
                textEditCurrencyRate.Properties.ReadOnly = true;
            }
            memoEditNote.Properties.ReadOnly = view;
            if (!view)
                myMasterRecordUndo.KeepCurrentChanges();
        }

        /// <summary>
        /// Rights narrow what the mode allows: without the edit right only the knock-offs change;
        /// the number is typed only with a numbering format chosen by a user who may.
        /// </summary>
        private void SetupControls()
        {
            if (myFormAction == ContraFormAction.View)
                return;
            // Without the edit right, an Edit action makes every header editor read-only. The
            // knock-off grids stay editable.
            if (myFormAction == ContraFormAction.Edit && !myContra.UserAuthentication.AccessRight.IsAccessible("AR_AP_CONTRA_EDIT", false))
            {
                foreach (Control c in panelControl1.Controls)
                    if (c is BaseEdit)
                        ((BaseEdit)c).Properties.ReadOnly = true;
            }
            // The numbering format can be picked only for a new contra.
            lookUpEditDocNoFormat.Visible = myFormAction == ContraFormAction.New;
            barButtonItem1.Enabled = true;
        }

        private void SetWindowCaption()
        {
            string docNo = myContra.DocNo;
            string caption = Localizer.GetString(ContraString.ARAPContra, docNo);
            // The document number is formatted into the localized caption, then a mode suffix is
            // added. Any action other than New or View counts as Edit.
            if (myFormAction == ContraFormAction.New)
                caption += " (New)";
            else if (myFormAction == ContraFormAction.View)
                caption += " (View)";
            else
                caption += " (Edit)";
            Text = caption;
        }

        private void lookUpEditDebtorCode_EditValueChanged(object sender, EventArgs e)
        {
            if (myFormLoading)
                return;
            try
            {
                myDataModified = true;
                // A null lookup value is treated as an empty code, which clears the grid.
                LoadDebtorDocuments(lookUpEditDebtorCode.EditValue == null ? "" : lookUpEditDebtorCode.EditValue.ToString());
                UpdateUnappliedAmt();
            }
            catch (Exception ex)
            {
                // Load errors are shown to the user rather than thrown out of the event.
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void lookUpEditCreditorCode_EditValueChanged(object sender, EventArgs e)
        {
            if (myFormLoading)
                return;
            try
            {
                myDataModified = true;
                LoadCreditorDocuments(lookUpEditCreditorCode.EditValue == null ? "" : lookUpEditCreditorCode.EditValue.ToString());
                UpdateUnappliedAmt();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void gridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (myFormLoading)
                return;
            // Any edit in either knock-off grid marks the form modified and refreshes the
            // unapplied amounts.
            myDataModified = true;
            UpdateUnappliedAmt();
        }

        private void textEditNetTotal_EditValueChanged(object sender, EventArgs e)
        {
            if (!myFormLoading && myContra != null)
                UpdateUnappliedAmt();
        }

        private void saveButton_Save(object sender, EventArgs e)
        {
            // The codes passed are 0 for Save, 2 for Save & Preview and 1 for Save & Print.
            SaveRecord(0);
        }

        private void saveButton_SavePreview(object sender, EventArgs e)
        {
            SaveRecord(2);
        }

        private void saveButton_SavePrint(object sender, EventArgs e)
        {
            SaveRecord(1);
        }

        private void FormContraEdit_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The script is not told when another Closing handler has already stopped the close.
            if (e.Cancel || myContra == null)
                return;
            FormClosedEventArgs args = new FormClosedEventArgs(myContra, panelControl1, gridControl1, gridControl2, tabControl1, myFormAction);
            myContra.ScriptObject.RunMethod("OnFormClosed", new Type[] { typeof(object), args.GetType() }, new object[] { this, args });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The header array holds caption/editor pairs. An even pair number goes to the left column
        /// at x 8 and an odd one to the right at x 400, and the row advances 26 pixels after each
        /// right-hand pair. For example, Debtor and Contra No. share the row at 8. An empty caption
        /// gets no label. The 17th pair, labelCancelled, sits alone on the left of a ninth row, and
        /// the panel is sized to that row.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            panelControl1 = new PanelControl();
            tabControl1 = new XtraTabControl();
            tabPageMain = new XtraTabPage();
            tabPageNote = new XtraTabPage();
            gridControl1 = new GridControl();
            gridControl2 = new GridControl();
            gridView1 = new GridView();
            gridView2 = new GridView();
            lookUpEditDebtorCode = new LookUpEdit();
            lookUpEditCreditorCode = new LookUpEdit();
            lookUpEditJournalType = new LookUpEdit();
            lookUpEditDocNoFormat = new LookUpEdit();
            lookUpEditProjNo = new LookUpEdit();
            lookUpEditDeptNo = new LookUpEdit();
            textEditDocNo = new TextEdit();
            textEditRef = new TextEdit();
            textEditNetTotal = new TextEdit();
            textEditCurrencyRate = new TextEdit();
            textEditDescription = new MRUEdit();
            dateEditDocDate = new DateEdit();
            memoEditNote = new MemoEdit();
            labelDebtorCompany = new LabelControl();
            labelCreditorCompany = new LabelControl();
            labelCurrency = new LabelControl();
            labelUnapplied = new LabelControl();
            labelCancelled = new LabelControl();
            checkEditAfterSave = new CheckEdit();
            sbtnSave = new SimpleButton();
            sbtnSavePreview = new SimpleButton();
            sbtnSavePrint = new SimpleButton();
            sbtnCancel = new SimpleButton();
            sbtnEdit = new SimpleButton();
            sbtnDelete = new SimpleButton();
            sbtnCancelDoc = new SimpleButton();
            sbtnClose = new SimpleButton();
            barManager1 = new DevExpress.XtraBars.BarManager(components);
            iUndoMaster = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            SuspendLayout();

            // Header: caption and editor pairs in two columns.
            panelControl1.Dock = DockStyle.Top;
            object[] header = {
                "Debtor", lookUpEditDebtorCode, "Contra No.", textEditDocNo,
                "", labelDebtorCompany, "Numbering", lookUpEditDocNoFormat,
                "Creditor", lookUpEditCreditorCode, "Date", dateEditDocDate,
                "", labelCreditorCompany, "Journal Type", lookUpEditJournalType,
                "Currency", labelCurrency, "Rate", textEditCurrencyRate,
                "Net Total", textEditNetTotal, "Ref.", textEditRef,
                "Description", textEditDescription, "Project", lookUpEditProjNo,
                "", labelUnapplied, "Department", lookUpEditDeptNo,
                "", labelCancelled };
            int top = 8;
            for (int i = 0; i < header.Length; i += 2)
            {
                int left = (i / 2) % 2 == 0 ? 8 : 400;
                string caption = (string)header[i];
                if (caption.Length > 0)
                {
                    Label label = new Label();
                    label.Text = caption;
                    label.SetBounds(left, top + 3, 100, 20);
                    panelControl1.Controls.Add(label);
                }
                Control editor = (Control)header[i + 1];
                editor.SetBounds(left + 105, top, 270, 22);
                panelControl1.Controls.Add(editor);
                if ((i / 2) % 2 == 1)
                    top += 26;
            }
            panelControl1.Height = top + 34;
            labelCancelled.Text = "Cancelled";
            labelCancelled.ForeColor = System.Drawing.Color.Red;

            // The debtor's documents above, the creditor's below.
            SetupKnockOffGrid(gridControl1, gridView1, "Debtor's Documents");
            SetupKnockOffGrid(gridControl2, gridView2, "Creditor's Documents");
            gridControl2.Dock = DockStyle.Bottom;
            gridControl2.Height = 200;
            gridControl1.Dock = DockStyle.Fill;
            tabPageMain.Text = "Main";
            tabPageMain.Name = "tabPageMain";
            tabPageMain.Controls.Add(gridControl1);
            tabPageMain.Controls.Add(gridControl2);
            tabPageNote.Text = "Note";
            tabPageNote.Name = "tabPageNote";
            memoEditNote.Dock = DockStyle.Fill;
            tabPageNote.Controls.Add(memoEditNote);
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.TabPages.AddRange(new XtraTabPage[] { tabPageMain, tabPageNote });
            tabControl1.SelectedTabPage = tabPageMain;

            // Buttons.
            Panel buttons = new Panel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 36;
            checkEditAfterSave.Text = "Proceed with new contra after save";
            sbtnSave.Text = "Save";
            sbtnSavePreview.Text = "Save && Preview";
            sbtnSavePrint.Text = "Save && Print";
            sbtnCancel.Text = "Cancel";
            sbtnEdit.Text = "Edit";
            sbtnDelete.Text = "Delete";
            sbtnCancelDoc.Text = "Cancel Document";
            sbtnClose.Text = "Close";
            int left2 = 4;
            foreach (Control c in new Control[] { checkEditAfterSave, sbtnEdit, sbtnDelete, sbtnCancelDoc, sbtnSave, sbtnSavePreview, sbtnSavePrint, sbtnCancel, sbtnClose })
            {
                int width = c == checkEditAfterSave ? 220 : 90;
                c.SetBounds(left2, 6, width, 23);
                buttons.Controls.Add(c);
                left2 += width + 4;
            }

            barManager1.Form = this;
            iUndoMaster.Caption = "Undo Master";
            barButtonItem1.Caption = "Set Temporary Account";

            Controls.Add(tabControl1);
            Controls.Add(panelControl1);
            Controls.Add(buttons);

            lookUpEditDebtorCode.EditValueChanged += new EventHandler(lookUpEditDebtorCode_EditValueChanged);
            lookUpEditCreditorCode.EditValueChanged += new EventHandler(lookUpEditCreditorCode_EditValueChanged);
            textEditNetTotal.EditValueChanged += new EventHandler(textEditNetTotal_EditValueChanged);
            gridView1.CellValueChanged += new CellValueChangedEventHandler(gridView_CellValueChanged);
            gridView2.CellValueChanged += new CellValueChangedEventHandler(gridView_CellValueChanged);
            sbtnSave.Click += new EventHandler(saveButton_Save);
            sbtnSavePreview.Click += new EventHandler(saveButton_SavePreview);
            sbtnSavePrint.Click += new EventHandler(saveButton_SavePrint);
            sbtnCancel.Click += new EventHandler(cancelButton_Click);
            sbtnEdit.Click += new EventHandler(editButton_Click);
            sbtnDelete.Click += new EventHandler(deleteButton_Click);
            sbtnCancelDoc.Click += new EventHandler(setCancelButton_Click);
            sbtnClose.Click += new EventHandler(closeButton_Click);
            iUndoMaster.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(iUndoMaster_ItemClick);
            barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItem1_ItemClick);
            Closing += new System.ComponentModel.CancelEventHandler(FormContraEdit_Closing);

            ClientSize = new System.Drawing.Size(800, 600);
            Name = "FormContraEdit";
            KeyPreview = true;
            ResumeLayout(false);
        }

        private static void SetupKnockOffGrid(GridControl grid, GridView view, string name)
        {
            grid.MainView = view;
            view.GridControl = grid;
            grid.Name = name;
            string[] fields = { "Type", "DocNo", "DocDate", "OrgAmt", "Outstanding", "PaidAmt", "GainLossDate" };
            string[] captions = { "Type", "Document No.", "Date", "Amount", "Outstanding", "Pay", "Knock-Off Date" };
            for (int i = 0; i < fields.Length; i++)
            {
                GridColumn column = new GridColumn();
                column.FieldName = fields[i];
                column.Caption = captions[i];
                column.Name = "gridColumn" + fields[i];
                column.VisibleIndex = i;
                // Of the knock-off grid's columns, only PaidAmt and GainLossDate can be edited.
                // OrgOutstanding and DocKey have no column here.
                column.OptionsColumn.AllowEdit = fields[i] == "PaidAmt" || fields[i] == "GainLossDate";
                view.Columns.Add(column);
            }
        }
    }
}
