/*
 * Runs the command window for AP invoices. It lists invoices in a grid and opens FormAPInvoiceEdit
 * on its own thread in New, Edit or View mode, with an access-right check on each action. The
 * static entry points NewDocument, EditDocument, ViewDocument and EditTempDocument open the same
 * edit form without this window, while the instance handlers act on the grid's selected key. Keys,
 * context-menu items and hyperlinks all lead into the same handlers, mostly by clicking the
 * buttons. A script object receives OnFormInitialize, OnFormLoadData and OnFormClosed calls with a
 * FormEventArgs subclass holding the form's controls, and registry values hold the startup-grid
 * flag and the other-source edit/delete permission.
 */
namespace CYDETOR.TelroNex.ARAP.APInvoice
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using CYDETOR.Application;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.ActivityStream;
    using CYDETOR.TelroNex.ARAP;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.CommonForms;
    using CYDETOR.TelroNex.Common;
    using CYDETOR.TelroNex.CommonAccounting;
    using CYDETOR.TelroNex.Controller;
    using CYDETOR.TelroNex.Controls;
    using CYDETOR.TelroNex.Data;
    using CYDETOR.TelroNex.FormUtils;
    using CYDETOR.TelroNex.GL;
    using CYDETOR.TelroNex.Help;
    using CYDETOR.TelroNex.RegistryID.CommandFormStartupID;
    using CYDETOR.TelroNex.RegistryID.Misc;
    using CYDETOR.TelroNex.Report;
    using CYDETOR.TelroNex.Scripting;
    using CYDETOR.TelroNex.Tax;
    using CYDETOR.Controls;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using CYDETOR.XtraUtils;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DefaultDocumentRoundingMethod = CYDETOR.TelroNex.RegistryID.Misc.DefaultDocumentRoundingMethod;

    

    /// <summary>
    /// Every path that opens a document builds a ThreadForm for FormAPInvoiceEdit with the argument
    /// array in the order action, entity, DBSetting, so new calls must keep that order.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormAPInvoiceCmd : XtraForm
    {
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barBtnDelete;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignListingStyleReport;
        private DevExpress.XtraBars.BarButtonItem barBtnEdit;
        private DevExpress.XtraBars.BarButtonItem btnPrint;
        private DevExpress.XtraBars.BarButtonItem barBtnRefresh;
        private DevExpress.XtraBars.BarButtonItem barBtnReportOption;
        private DevExpress.XtraBars.BarButtonItem barBtnView;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barMenuReport;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        /// <summary>
        /// Owns the listing; every row action treats a SelectedDocKey of -1 as no selection and
        /// does nothing.
        /// </summary>
        private APInvoiceGrid apInvoiceGrid1;
        /// <summary>
        /// Mirrors the registry flag APInvoiceCommandFormStartupID; when it is set, the next
        /// opening of this window fills and shows the grid at once.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkEditStartup;
        private IContainer components = null;
        private SimpleButton deleteButton;
        private SimpleButton editButton;
        private HyperLinkEdit lblFind;
        private HyperLinkEdit lblNew;
        private HyperLinkEdit lblPrint;
        private Label label1;
        private DevExpress.XtraEditors.PanelControl panelCmd;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        /// <summary>
        /// Holds the grid and its Edit, View, Delete and Refresh buttons; its Visible state also
        /// decides which keys FormAPInvoiceCmd_KeyDown handles.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelGrid;
        private PanelHeader panelHeader1;
        private SimpleButton refreshButton;
        private Label labelShowGrid;
        private BarButtonItem barBtnNew;
        private SimpleButton viewButton;
        /// <summary>
        /// Connection settings passed to every data-access, registry, report and script call this
        /// window makes.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Script object created under the name "APInvoiceCommandForm"; it receives the
        /// OnFormInitialize, OnFormLoadData and OnFormClosed calls made below.
        /// </summary>
        private ScriptObject myScriptObject;
        /// <summary>
        /// Authentication shared per DBSetting through GetOrCreate; its access rights gate each
        /// action, and its listener re-runs RefreshDesignReport when the rights change.
        /// </summary>
        private UserAuthentication myUserAuthentication;

        /// <summary>
        /// Stores the connection, authentication and script object, builds the controls, sets the
        /// header's help topic and logs a localized message naming the login user who opened the
        /// list.
        /// </summary>
        public FormAPInvoiceCmd(DBSetting dbSetting)
        {
            this.myDBSetting = dbSetting;
            this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            this.myScriptObject = ScriptManager.CreateObject(dbSetting, "APInvoiceCommandForm");
            this.InitializeComponent();
            this.AfterInitializeComponent();
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "A_P_Invoice_Entry.htm");
            // "PB" is the same document code that EditTempDocument passes to TempDocument.Load.
            Activity.Log(this.myDBSetting, "PB", 0L, 0L, Localizer.GetString(APInvoiceString.OpenedAPInvoiceListWindow, new object[] { this.myUserAuthentication.LoginUserID }), "");
        }

        /// <summary>
        /// Hands group-panel painting to CommonGridViewHelper with this window's DBSetting.
        /// </summary>
        private void apInvoiceGrid1_DrawGroupPanelEvent(object sender, CustomDrawEventArgs e)
        {
            CommonGridViewHelper.DrawGroupPanelString(sender, e, this.myDBSetting, true);
        }

        /// <summary>
        /// Opens the report designer for "AP Invoice Listing"; RefreshDesignReport shows this item
        /// only to users with the TOOLS_RPT_SHOW right.
        /// </summary>
        private void barBtnDesignListingStyleReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            ReportTool.DesignReport("AP Invoice Listing", this.myDBSetting);
        }

        /// <summary>
        /// Shows the stored report options in the basic option dialog, then saves them;
        /// SaveReportOption runs however the dialog is closed.
        /// </summary>
        private void barBtnReportOption_ItemClick(object sender, ItemClickEventArgs e)
        {
            APInvoiceReportCommand cmd = APInvoiceReportCommand.Create(this.myDBSetting);
            FormBasicReportOption.ShowReportOption(cmd.ReportOption);
            cmd.SaveReportOption();
        }

        /// <summary>
        /// Filters popupMenu1 only. On a data row, View, Edit and Delete appear; on the empty area
        /// below the rows they are hidden, leaving New and Refresh; on any other spot, such as a
        /// column header, the menu is cancelled.
        /// </summary>
        private void barManager1_QueryShowPopupMenu(object sender, QueryShowPopupMenuEventArgs e)
        {
            if (e.Menu == this.popupMenu1)
            {
                GridHitInfo hitInfo = apInvoiceGrid1.GridView.GetGridHitInfo();
                if (hitInfo.InRow)
                {
                    // Visibility is reset on each opening because an earlier opening on the empty
                    // area may have hidden these items.
                    this.barBtnView.Visibility = this.barBtnEdit.Visibility = this.barBtnDelete.Visibility = BarItemVisibility.Always;
                }
                else if (hitInfo.HitTest == GridHitTest.EmptyRow)
                {
                    this.barBtnView.Visibility = this.barBtnEdit.Visibility = this.barBtnDelete.Visibility = BarItemVisibility.Never;
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Writes the checkbox state to the registry on every change. When FormAPInvoiceCmd_Load
        /// sets it to true from the registry, the change event writes the same value back.
        /// </summary>
        private void checkEditStartup_CheckedChanged(object sender, EventArgs e)
        {
            DBRegistry reg = DBRegistry.Create(this.myDBSetting);
            APInvoiceCommandFormStartupID id = new APInvoiceCommandFormStartupID();
            id.NewValue = this.checkEditStartup.Checked;
            reg.SetValue(id); 
        }

        /// <summary>
        /// Adds to the APInvoice and APInvoiceDTL tables any listed column they lack, before
        /// EditTempDocument hands the DataSet to APInvoiceEntity. Each column is added only when
        /// absent, so a second call changes nothing. Both tables must exist, because indexing a
        /// missing table name gives null and the first Contains call then throws.
        /// </summary>
        protected static void CheckAndFixDocumentStructure(DataSet ds, DBSetting dbSetting)
        {
            // The registry is read only when RoundingMethod has to be added and the header table
            // has a row.
            DBRegistry reg = DBRegistry.Create(dbSetting);

            if (!ds.Tables["APInvoice"].Columns.Contains("ReferSSTISJEDocKey"))
            {
                ds.Tables["APInvoice"].Columns.Add("ReferSSTISJEDocKey", typeof(long));
            }
            if (!ds.Tables["APInvoice"].Columns.Contains("ReferSSTISJEDocNo"))
            {
                ds.Tables["APInvoice"].Columns.Add("ReferSSTISJEDocNo", typeof(string));
            }
            if (!ds.Tables["APInvoice"].Columns.Contains("ReferISJEIsPayment"))
            {
                ds.Tables["APInvoice"].Columns.Add("ReferISJEIsPayment", typeof(string));
            }
            if (!ds.Tables["APInvoice"].Columns.Contains("ReferISJEDocKey"))
            {
                ds.Tables["APInvoice"].Columns.Add("ReferISJEDocKey", typeof(long));
            }
            if (!ds.Tables["APInvoice"].Columns.Contains("ReferISJEDocNo"))
            {
                ds.Tables["APInvoice"].Columns.Add("ReferISJEDocNo", typeof(string));
            }
            if (!ds.Tables["APInvoice"].Columns.Contains("ReferISJEIsNonTaxableSupply"))
            {
                ds.Tables["APInvoice"].Columns.Add("ReferISJEIsNonTaxableSupply", typeof(string));
            }
            if (!ds.Tables["APInvoice"].Columns.Contains("ReferCAJEIsPayment"))
            {
                ds.Tables["APInvoice"].Columns.Add("ReferCAJEIsPayment", typeof(string));
            }
            if (!ds.Tables["APInvoice"].Columns.Contains("ReferCAJEDocKey"))
            {
                ds.Tables["APInvoice"].Columns.Add("ReferCAJEDocKey", typeof(long));
            }
            if (!ds.Tables["APInvoice"].Columns.Contains("ReferCAJEDocNo"))
            {
                ds.Tables["APInvoice"].Columns.Add("ReferCAJEDocNo", typeof(string));
            }
            if (!ds.Tables["APInvoice"].Columns.Contains("DocDate2"))
            {
                ds.Tables["APInvoice"].Columns.Add("DocDate2", typeof(DateTime));
            }
            if (!ds.Tables["APInvoice"].Columns.Contains("TaxCurrencyTax"))
            {
                ds.Tables["APInvoice"].Columns.Add("TaxCurrencyTax", typeof(decimal));
            }
            if (!ds.Tables["APInvoice"].Columns.Contains("LocalTaxableAmt"))
            {
                ds.Tables["APInvoice"].Columns.Add("LocalTaxableAmt", typeof(decimal));
            }
            if (!ds.Tables["APInvoice"].Columns.Contains("TaxCurrencyTaxableAmt"))
            {
                ds.Tables["APInvoice"].Columns.Add("TaxCurrencyTaxableAmt", typeof(decimal));
            }
            // A newly added InclusiveTax column gets 'F' in row 0 only. Any later rows, and every
            // row of the other added header columns, stay DBNull.
            if (!ds.Tables["APInvoice"].Columns.Contains("InclusiveTax"))
            {
                ds.Tables["APInvoice"].Columns.Add("InclusiveTax", typeof(string));
                if (ds.Tables["APInvoice"].Rows.Count > 0)
                {
                    ds.Tables["APInvoice"].Rows[0]["InclusiveTax"] = 'F';
                }
            }
            if (!ds.Tables["APInvoice"].Columns.Contains("TaxableAmt"))
            {
                ds.Tables["APInvoice"].Columns.Add("TaxableAmt", typeof(decimal));
            }
            if (!ds.Tables["APInvoice"].Columns.Contains("GLTrxID"))
            {
                ds.Tables["APInvoice"].Columns.Add("GLTrxID", typeof(long));
            }
            if (!ds.Tables["APInvoice"].Columns.Contains("TaxDate"))
            {
                ds.Tables["APInvoice"].Columns.Add("TaxDate", typeof(DateTime));
            }
            // Follows the same pattern: row 0 gets the registry's DefaultDocumentRoundingMethod
            // passed through DocumentHelper.GetLatestRoundingMethod. With no rows, the column is
            // added empty.
            if (!ds.Tables["APInvoice"].Columns.Contains("RoundingMethod"))
            {
                ds.Tables["APInvoice"].Columns.Add("RoundingMethod", typeof(int));
                if (ds.Tables["APInvoice"].Rows.Count > 0)
                {
                    ds.Tables["APInvoice"].Rows[0]["RoundingMethod"] = DocumentHelper.GetLatestRoundingMethod(reg.GetInt32(new DefaultDocumentRoundingMethod()));
                }
            }
            if (!ds.Tables["APInvoice"].Columns.Contains("ReferATMSJEDocKey"))
            {
                ds.Tables["APInvoice"].Columns.Add("ReferATMSJEDocKey", typeof(long));
            }
            if (!ds.Tables["APInvoice"].Columns.Contains("ReferATMSJEDocNo"))
            {
                ds.Tables["APInvoice"].Columns.Add("ReferATMSJEDocNo", typeof(string));
            }
            if (!ds.Tables["APInvoice"].Columns.Contains("ReferATMSJEIsNonTaxableSupply"))
            {
                ds.Tables["APInvoice"].Columns.Add("ReferATMSJEIsNonTaxableSupply", typeof(string));
            }

            // Detail columns follow the header columns. Unlike the header defaults, TaxRate is
            // filled for every existing detail row.
            if (!ds.Tables["APInvoiceDTL"].Columns.Contains("TaxCurrencyTax"))
            {
                ds.Tables["APInvoiceDTL"].Columns.Add("TaxCurrencyTax", typeof(decimal));
            }
            if (!ds.Tables["APInvoiceDTL"].Columns.Contains("LocalTaxableAmt"))
            {
                ds.Tables["APInvoiceDTL"].Columns.Add("LocalTaxableAmt", typeof(decimal));
            }
            if (!ds.Tables["APInvoiceDTL"].Columns.Contains("TaxCurrencyTaxableAmt"))
            {
                ds.Tables["APInvoiceDTL"].Columns.Add("TaxCurrencyTaxableAmt", typeof(decimal));
            }
            if (!ds.Tables["APInvoiceDTL"].Columns.Contains("SourceDtlKey"))
            {
                ds.Tables["APInvoiceDTL"].Columns.Add("SourceDtlKey", typeof(long));
            }
            // Looks up each detail row's TaxRate from its TaxType code, so the detail table must
            // already have a TaxType column. An unknown code gives DBNull instead of stopping the
            // loop, while any other exception still leaves the method. Example: rows with codes
            // "A" and "Z", where only "A" exists, end with the rate of "A" and DBNull.
            if (!ds.Tables["APInvoiceDTL"].Columns.Contains("TaxRate"))
            {
                ds.Tables["APInvoiceDTL"].Columns.Add("TaxRate", typeof(decimal));
                TaxType taxType = TaxType.Create(dbSetting);
                foreach (DataRow dtlRow in ds.Tables["APInvoiceDTL"].Rows)
                {
                    try
                    {
                        dtlRow["TaxRate"] = taxType.GetTaxTypeRate(dtlRow["TaxType"].ToString());
                    }
                    catch (TaxTypeNotFoundException)
                    {
                        dtlRow["TaxRate"] = DBNull.Value;
                    }
                }
            }
            if (!ds.Tables["APInvoiceDTL"].Columns.Contains("LocalTaxAdjustment"))
            {
                ds.Tables["APInvoiceDTL"].Columns.Add("LocalTaxAdjustment", typeof(decimal));
            }
        }

        /// <summary>
        /// Runs the AP_IV_DELETE check, the selection check and a confirmation prompt, in that
        /// order. A document with a non-empty SourceType is refused unless the
        /// AllowEditAndDeleteARAPDocumentsFromOtherSource registry flag is true.
        /// </summary>
        private void deleteButton_Click(object sender, EventArgs e)
        {
            if (this.myUserAuthentication.AccessRight.IsAccessible("AP_IV_DELETE", true))
            {
                long dockey = this.apInvoiceGrid1.SelectedDocKey;
                if (dockey != -1L)
                {
                    if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteSelectedInvoice, new object[0])))
                    {
                        try
                        {
                            APInvoiceDataAccess dataAccess = APInvoiceDataAccess.Create(this.myDBSetting);
                            // Must be attached before DeleteAPInvoice, so that any tax-transaction
                            // confirmation raised during the delete reaches
                            // FormConfirmChangeTaxTrans.
                            dataAccess.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);

                            // The whole invoice is loaded only to read SourceType; any failure
                            // while loading it is reported by the catch below.
                            if (dataAccess.GetAPInvoice(dockey).SourceType.Length > 0)
                            {
                                DBRegistry reg = DBRegistry.Create(this.myDBSetting);
                                if (!reg.GetBoolean(new AllowEditAndDeleteARAPDocumentsFromOtherSource()))
                                {
                                    AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToDeleteDocFromOtherSource, new object[0]));
                                    return;
                                }
                            }
                            dataAccess.DeleteAPInvoice(dockey);
                            // Runs only after DeleteAPInvoice returns, so a failed delete leaves
                            // the grid as it was.
                            APInvoiceGrid.RecordDeleted(new long[] { dockey });
                        }
                        catch (Exception ex)
                        {
                            // Any failure, including one in the registry read, shows its message
                            // with this window as owner; nothing is rethrown.
                            AppMessage.ShowErrorMessage(this, ex.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lets callers without this window edit a document. It loads the invoice and returns
        /// without a message from this method when the user's agent filter rejects its purchase
        /// agent. It then checks the document date against the fiscal year and applies the
        /// other-source rule before opening Edit mode, showing errors with no owner window.
        /// </summary>
        public static void EditDocument(DBSetting dbSetting, long docKey)
        {
            UserAuthentication auth = UserAuthentication.GetOrCreate(dbSetting);
            if (auth.AccessRight.IsAccessible("AP_IV_EDIT", true))
            {
                try
                {
                    APInvoiceDataAccess dataAccess = APInvoiceDataAccess.Create(dbSetting);
                    APInvoiceEntity dataEntity = dataAccess.GetAPInvoice(docKey);

                    // To determine current user has rights on this purchase agent doc or not
                    if (!auth.FilterAgent.IsValidPurchaseAgent(dataEntity.PurchaseAgent.ToString()))
                    {
                        return;
                    }

                    // If this check throws, the catch below reports it and the edit form is not
                    // opened.
                    dataAccess.myFiscalYear.CheckTransactionDate(dataEntity.DocDate, "APInvoice", dbSetting);
                    if (dataEntity.SourceType.Length > 0)
                    {
                        DBRegistry reg = DBRegistry.Create(dbSetting);
                        if (!reg.GetBoolean(new AllowEditAndDeleteARAPDocumentsFromOtherSource()))
                        {
                            AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToEditDocFromOtherSource, new object[0]));
                            return;
                        }
                    }
                    // Arguments go in the order action, entity, DBSetting, as in every other
                    // ThreadForm call here.
                    ThreadForm editForm = new ThreadForm(typeof(FormAPInvoiceEdit).AssemblyQualifiedName, new object[] { APInvoiceFormAction.Edit, dataEntity, dbSetting });
                    editForm.Show();
                }
                catch (Exception ex)
                {
                    AppMessage.ShowErrorMessage(null, ex.Message);
                }
            }
        }

        /// <summary>
        /// Reopens a document kept in temp storage under code "PB". The DataSet gets its missing
        /// columns added, is wrapped in an APInvoiceEntity marked IsKIV, and opens in New or Edit
        /// mode. Only DataAccessException is caught here, so any other exception leaves this
        /// method.
        /// </summary>
        public static void EditTempDocument(DBSetting dbSetting, long docKey)
        {
            try
            {
                DataSet ds = TempDocument.Create(dbSetting).Load("PB", docKey); // can throw DataAccessException
                // A null result means nothing is stored under docKey, and the user sees the
                // cannot-find-record message instead.
                if (ds != null)
                {
                    // Runs before the DataSet is passed to APInvoiceEntity, so the entity receives
                    // the added columns.
                    FormAPInvoiceCmd.CheckAndFixDocumentStructure(ds, dbSetting);
                    APInvoiceEntity apInvoiceEntity = new APInvoiceEntity(ds, dbSetting);
                    apInvoiceEntity.IsKIV = true;
                    APInvoiceFormAction formAction;
                    // Needs at least one header row. A row 0 in the Added state gives New; any
                    // other state, such as Modified or Unchanged, gives Edit.
                    if (ds.Tables["APInvoice"].Rows[0].RowState == DataRowState.Added)
                    {
                        formAction = APInvoiceFormAction.New;
                    }
                    else
                    {
                        formAction = APInvoiceFormAction.Edit;
                    }
                    ThreadForm form = new ThreadForm(typeof(FormAPInvoiceEdit).AssemblyQualifiedName, new object[] { formAction, apInvoiceEntity, dbSetting });
                    form.Show();
                }
                else
                {
                    AppMessage.ShowMessage(null, Localizer.GetString(ARAPStringId.ShowMsg_CannotFindRecord, new object[0]));
                }
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        /// <summary>
        /// Works on the grid's selected key with the AP_IV_EDIT, fiscal-year and other-source
        /// checks of EditDocument, but without its purchase-agent filter. Errors show with this
        /// window as owner.
        /// </summary>
        private void editButton_Click(object sender, EventArgs e)
        {
            if (this.myUserAuthentication.AccessRight.IsAccessible("AP_IV_EDIT", true))
            {
                long dockey = this.apInvoiceGrid1.SelectedDocKey;
                if (dockey != -1L)
                {
                    try
                    {
                        APInvoiceDataAccess dataAccess = APInvoiceDataAccess.Create(this.myDBSetting);
                        APInvoiceEntity dataEntity = dataAccess.GetAPInvoice(dockey);
                        dataAccess.myFiscalYear.CheckTransactionDate(dataEntity.DocDate, "APInvoice", this.myDBSetting);
                        if (dataEntity.SourceType.Length > 0)
                        {
                            DBRegistry reg = DBRegistry.Create(this.myDBSetting);
                            if (!reg.GetBoolean(new AllowEditAndDeleteARAPDocumentsFromOtherSource()))
                            {
                                AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToEditDocFromOtherSource, new object[0]));
                                return;
                            }
                        }

                        ThreadForm editForm = new ThreadForm(typeof(FormAPInvoiceEdit).AssemblyQualifiedName, new object[] { APInvoiceFormAction.Edit, dataEntity, this.myDBSetting });
                        editForm.Show();
                    }
                    catch (Exception ex)
                    {
                        AppMessage.ShowErrorMessage(this, ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the selected invoice in View mode after the AP_IV_VIEW check. Neither the
        /// fiscal-year check nor the other-source check applies to viewing.
        /// </summary>
        private void viewButton_Click(object sender, EventArgs e)
        {
            if (this.myUserAuthentication.AccessRight.IsAccessible("AP_IV_VIEW", true))
            {
                long dockey = this.apInvoiceGrid1.SelectedDocKey;
                if (dockey != -1L)
                {
                    try
                    {
                        APInvoiceEntity dataEntity = APInvoiceDataAccess.Create(this.myDBSetting).GetAPInvoice(dockey);
                        ThreadForm viewForm = new ThreadForm(typeof(FormAPInvoiceEdit).AssemblyQualifiedName, new object[] { APInvoiceFormAction.View, dataEntity, this.myDBSetting });
                        viewForm.Show();
                    }
                    catch (Exception ex)
                    {
                        AppMessage.ShowErrorMessage(this, ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Saves the grid's SplitRatio into FormAPInvoiceCmd.setting, the file that
        /// FormAPInvoiceCmd_Load restores from, then runs the script's OnFormClosed with the form's
        /// controls.
        /// </summary>
        private void FormAPInvoiceCmd_Closed(object sender, EventArgs e)
        {
            FormSettings settings = new FormSettings(this);
            settings.Add(this.apInvoiceGrid1, "SplitRatio");
            settings.Save("FormAPInvoiceCmd.setting");

            FormClosedEventArgs closedEventArgs = new FormClosedEventArgs(this.myDBSetting, barManager1, panelCmd, panelGrid, this.apInvoiceGrid1.GridControl, this);
            this.myScriptObject.RunMethod("OnFormClosed", new Type[] { closedEventArgs.GetType() }, new object[] { closedEventArgs });

        }

        /// <summary>
        /// KeyPreview is on, so keys reach the form before the focused control. Escape, Insert, F3
        /// and F4 always work. F2, F12, Delete and F5 act only while the grid panel is visible, and
        /// they click the buttons so the button checks run. F7 is reached only when the panel is
        /// hidden, because the visibility test comes first; with the grid shown, F7 does nothing.
        /// </summary>
        private void FormAPInvoiceCmd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            else if (e.KeyCode == Keys.Insert)
            {
                this.labelNewAPInvoice_Click(this, EventArgs.Empty);
            }
            else if (e.KeyCode == Keys.F3)
            {
                this.labelEditAPInvoice_Click(this, EventArgs.Empty);
            }
            else if (e.KeyCode == Keys.F4)
            {
                // F4 shows or hides the grid panel, loading data the first time it is shown.
                this.labelShowGrid_Click(this, EventArgs.Empty);
            }
            else if (this.panelGrid.Visible)
            {
                switch (e.KeyCode)
                {
                    case Keys.F2:
                        this.editButton.PerformClick();
                        break;

                    case Keys.F12:
                        this.viewButton.PerformClick();
                        break;

                    case Keys.Delete:
                        this.deleteButton.PerformClick();
                        break;

                    case Keys.F5:
                        this.refreshButton.PerformClick();
                        break;
                }
            }
            else if (e.KeyCode == Keys.F7)
            {
                this.labelPrintAPInvoice_Click(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Runs in this order: initialises the grid, then hooks its GridView events and context
        /// menu, then restores saved settings. If the startup flag is set, it fills and reveals the
        /// grid and runs OnFormLoadData. It then sets the design-report item, registers a listener
        /// for later access-right changes, and runs OnFormInitialize last.
        /// </summary>
        private void FormAPInvoiceCmd_Load(object sender, EventArgs e)
        {
            CYDETOR.Controls.Utils.SetHottrackControls(new Control[] { this.lblNew, this.lblFind, this.lblPrint, labelShowGrid});

            this.apInvoiceGrid1.Init(this.myDBSetting);

            this.apInvoiceGrid1.GridView.FocusedRowChanged += new FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            this.apInvoiceGrid1.GridView.DoubleClick += new EventHandler(this.GridView_DoubleClick);

            GridViewUtils.EnableRightMouseDownAsRowSelect(this.apInvoiceGrid1.GridView);
            this.barManager1.SetPopupContextMenu(this.apInvoiceGrid1.GridControl, this.popupMenu1);

            // Load From Setting File
            FormSettings.Load("FormAPInvoiceCmd.setting", this, false);

            DBRegistry reg = DBRegistry.Create(this.myDBSetting);
            bool start = reg.GetBoolean(new APInvoiceCommandFormStartupID());
            this.checkEditStartup.Checked = start;
            if (start)
            {
                // Flipping Visible reveals the grid only when the panel starts hidden.
                this.apInvoiceGrid1.FillGrid(false);
                this.panelGrid.Visible = !this.panelGrid.Visible;
                FormLoadDataEventArgs loadDataEventArgs = new FormLoadDataEventArgs(this.myDBSetting, barManager1, panelCmd, panelGrid, apInvoiceGrid1.GridControl, this);
                myScriptObject.RunMethod("OnFormLoadData", new Type[] { loadDataEventArgs.GetType() }, new object[] { loadDataEventArgs });
            }

            RefreshDesignReport();
            // The listener is registered with this form, so the design item follows access-right
            // changes made while the window is open.
            myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(this.RefreshDesignReport), this);
            FormInitializeEventArgs formInitializeEventArgs = new FormInitializeEventArgs(this.myDBSetting, barManager1, panelCmd, panelGrid, apInvoiceGrid1.GridControl, this);
            this.myScriptObject.RunMethod("OnFormInitialize", new Type[] { formInitializeEventArgs.GetType() }, new object[] { formInitializeEventArgs });
        }

        /// <summary>
        /// Edit, View and Delete are enabled only while a document is selected; a key of -1
        /// disables all three.
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            bool selected = this.apInvoiceGrid1.SelectedDocKey != -1L;
            this.editButton.Enabled = selected;
            this.viewButton.Enabled = selected;
            this.deleteButton.Enabled = selected;
        }

        /// <summary>
        /// Acts only when the double-click lands on a data row, and goes through viewButton so the
        /// AP_IV_VIEW and selection checks still apply.
        /// </summary>
        private void GridView_DoubleClick(object sender, EventArgs e)
        {
            if (this.apInvoiceGrid1.GridView.GetGridHitInfo().InRow)
            {
                this.viewButton.PerformClick();
            }
        }

        /// <summary>
        /// Disposing the container also releases barManager1 and popupMenu1, which were created
        /// with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Nests panelGrid (grid and action buttons) and panelCmd (links) inside panelControl1,
        /// builds the report menu bar and context menu, and wires every event. The five
        /// context-menu items and btnPrint all share popupMenu_ItemClick. KeyPreview, which
        /// FormAPInvoiceCmd_KeyDown depends on, is set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAPInvoiceCmd));
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.apInvoiceGrid1 = new APInvoiceGrid();
            this.refreshButton = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditStartup = new DevExpress.XtraEditors.CheckEdit();
            this.viewButton = new DevExpress.XtraEditors.SimpleButton();
            this.deleteButton = new DevExpress.XtraEditors.SimpleButton();
            this.editButton = new DevExpress.XtraEditors.SimpleButton();
            this.panelCmd = new DevExpress.XtraEditors.PanelControl();
            this.lblPrint = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblFind = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblNew = new DevExpress.XtraEditors.HyperLinkEdit();
            this.labelShowGrid = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barMenuReport = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignListingStyleReport = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnReportOption = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barBtnEdit = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnView = new DevExpress.XtraBars.BarButtonItem();
            this.btnPrint = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnDelete = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnNew = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditStartup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCmd)).BeginInit();
            this.panelCmd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGrid
            // 
            this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGrid.Controls.Add(this.apInvoiceGrid1);
            this.panelGrid.Controls.Add(this.refreshButton);
            this.panelGrid.Controls.Add(this.checkEditStartup);
            this.panelGrid.Controls.Add(this.viewButton);
            this.panelGrid.Controls.Add(this.deleteButton);
            this.panelGrid.Controls.Add(this.editButton);
            resources.ApplyResources(this.panelGrid, "panelGrid");
            this.panelGrid.Name = "panelGrid";
            // 
            // apInvoiceGrid1
            // 
            resources.ApplyResources(this.apInvoiceGrid1, "apInvoiceGrid1");
            this.apInvoiceGrid1.AutoReload = true;
            this.apInvoiceGrid1.Criteria = null;
            this.apInvoiceGrid1.DataSource = null;
            this.apInvoiceGrid1.MultiSelect = false;
            this.apInvoiceGrid1.Name = "apInvoiceGrid1";
            this.apInvoiceGrid1.ShowDetailField = false;
            this.apInvoiceGrid1.SplitRatio = 0.2173913F;
            this.apInvoiceGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.apInvoiceGrid1_DrawGroupPanelEvent);
            // 
            // refreshButton
            // 
            resources.ApplyResources(this.refreshButton, "refreshButton");
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // checkEditStartup
            // 
            resources.ApplyResources(this.checkEditStartup, "checkEditStartup");
            this.checkEditStartup.Name = "checkEditStartup";
            this.checkEditStartup.Properties.Caption = resources.GetString("checkEditStartup.Properties.Caption");
            this.checkEditStartup.CheckedChanged += new System.EventHandler(this.checkEditStartup_CheckedChanged);
            // 
            // viewButton
            // 
            resources.ApplyResources(this.viewButton, "viewButton");
            this.viewButton.Name = "viewButton";
            this.viewButton.Click += new System.EventHandler(this.viewButton_Click);
            // 
            // deleteButton
            // 
            this.deleteButton.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("deleteButton.Appearance.ForeColor")));
            this.deleteButton.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.deleteButton, "deleteButton");
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // editButton
            // 
            resources.ApplyResources(this.editButton, "editButton");
            this.editButton.Name = "editButton";
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // panelCmd
            // 
            this.panelCmd.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCmd.Controls.Add(this.lblPrint);
            this.panelCmd.Controls.Add(this.lblFind);
            this.panelCmd.Controls.Add(this.lblNew);
            this.panelCmd.Controls.Add(this.labelShowGrid);
            this.panelCmd.Controls.Add(this.label1);
            resources.ApplyResources(this.panelCmd, "panelCmd");
            this.panelCmd.Name = "panelCmd";
            // 
            // lblPrint
            // 
            resources.ApplyResources(this.lblPrint, "lblPrint");
            this.lblPrint.Name = "lblPrint";
            this.lblPrint.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblPrint.Properties.Appearance.BackColor")));
            this.lblPrint.Properties.Appearance.Options.UseBackColor = true;
            this.lblPrint.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblPrint.Properties.LinkColor = System.Drawing.Color.Black;
            this.lblPrint.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.lblPrint_OpenLink);
            // 
            // lblFind
            // 
            resources.ApplyResources(this.lblFind, "lblFind");
            this.lblFind.Name = "lblFind";
            this.lblFind.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblFind.Properties.Appearance.BackColor")));
            this.lblFind.Properties.Appearance.Options.UseBackColor = true;
            this.lblFind.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblFind.Properties.LinkColor = System.Drawing.Color.Black;
            this.lblFind.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.lblFind_OpenLink);
            // 
            // lblNew
            // 
            resources.ApplyResources(this.lblNew, "lblNew");
            this.lblNew.EnterMoveNextControl = true;
            this.lblNew.Name = "lblNew";
            this.lblNew.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblNew.Properties.Appearance.BackColor")));
            this.lblNew.Properties.Appearance.Options.UseBackColor = true;
            this.lblNew.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblNew.Properties.LinkColor = System.Drawing.Color.DarkGoldenrod;
            this.lblNew.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.lblNew_OpenLink);
            // 
            // labelShowGrid
            // 
            resources.ApplyResources(this.labelShowGrid, "labelShowGrid");
            this.labelShowGrid.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelShowGrid.ForeColor = System.Drawing.Color.Black;
            this.labelShowGrid.Name = "labelShowGrid";
            this.labelShowGrid.Click += new System.EventHandler(this.labelShowGrid_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(115)))), ((int)(((byte)(250)))));
            this.label1.Name = "label1";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("barManager1.Categories")))});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barBtnEdit,
            this.barBtnView,
            this.btnPrint,
            this.barBtnDelete,
            this.barBtnRefresh,
            this.barMenuReport,
            this.barBtnDesignListingStyleReport,
            this.barBtnReportOption,
            this.barBtnNew});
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
            new DevExpress.XtraBars.LinkPersistInfo(this.barMenuReport, true)});
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barMenuReport
            // 
            resources.ApplyResources(this.barMenuReport, "barMenuReport");
            this.barMenuReport.Id = 0;
            this.barMenuReport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignListingStyleReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnReportOption, true)});
            this.barMenuReport.MergeOrder = 1;
            this.barMenuReport.Name = "barMenuReport";
            // 
            // barBtnDesignListingStyleReport
            // 
            resources.ApplyResources(this.barBtnDesignListingStyleReport, "barBtnDesignListingStyleReport");
            this.barBtnDesignListingStyleReport.Id = 1;
            this.barBtnDesignListingStyleReport.Name = "barBtnDesignListingStyleReport";
            this.barBtnDesignListingStyleReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignListingStyleReport_ItemClick);
            // 
            // barBtnReportOption
            // 
            resources.ApplyResources(this.barBtnReportOption, "barBtnReportOption");
            this.barBtnReportOption.Id = 2;
            this.barBtnReportOption.Name = "barBtnReportOption";
            this.barBtnReportOption.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnReportOption_ItemClick);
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
            // barBtnEdit
            // 
            resources.ApplyResources(this.barBtnEdit, "barBtnEdit");
            this.barBtnEdit.CategoryGuid = new System.Guid("9522a865-02f0-4e74-b737-06a494c7c803");
            this.barBtnEdit.Id = 0;
            this.barBtnEdit.Name = "barBtnEdit";
            this.barBtnEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // barBtnView
            // 
            resources.ApplyResources(this.barBtnView, "barBtnView");
            this.barBtnView.CategoryGuid = new System.Guid("9522a865-02f0-4e74-b737-06a494c7c803");
            this.barBtnView.Id = 1;
            this.barBtnView.Name = "barBtnView";
            this.barBtnView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // btnPrint
            // 
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.CategoryGuid = new System.Guid("9522a865-02f0-4e74-b737-06a494c7c803");
            this.btnPrint.Id = 2;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // barBtnDelete
            // 
            resources.ApplyResources(this.barBtnDelete, "barBtnDelete");
            this.barBtnDelete.CategoryGuid = new System.Guid("9522a865-02f0-4e74-b737-06a494c7c803");
            this.barBtnDelete.Id = 3;
            this.barBtnDelete.Name = "barBtnDelete";
            this.barBtnDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // barBtnRefresh
            // 
            resources.ApplyResources(this.barBtnRefresh, "barBtnRefresh");
            this.barBtnRefresh.CategoryGuid = new System.Guid("9522a865-02f0-4e74-b737-06a494c7c803");
            this.barBtnRefresh.Id = 4;
            this.barBtnRefresh.Name = "barBtnRefresh";
            this.barBtnRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // barBtnNew
            // 
            resources.ApplyResources(this.barBtnNew, "barBtnNew");
            this.barBtnNew.Id = 3;
            this.barBtnNew.Name = "barBtnNew";
            this.barBtnNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnNew),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnEdit, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnView),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnRefresh, true)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.panelGrid);
            this.panelControl1.Controls.Add(this.panelCmd);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.HelpTopicId = "A_P_Invoice_Entry.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormAPInvoiceCmd
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormAPInvoiceCmd";
            this.Closed += new System.EventHandler(this.FormAPInvoiceCmd_Closed);
            this.Load += new System.EventHandler(this.FormAPInvoiceCmd_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormAPInvoiceCmd_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditStartup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCmd)).EndInit();
            this.panelCmd.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblPrint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Lets callers without this window create a document. It checks AP_IV_NEW, gets a blank
        /// entity from NewAPInvoice and opens it in New mode, showing errors with no owner window.
        /// </summary>
        public static void NewDocument(DBSetting dbSetting)
        {
            UserAuthentication auth = UserAuthentication.GetOrCreate(dbSetting);
            if (auth.AccessRight.IsAccessible("AP_IV_NEW", true))
            {
                try
                {
                    APInvoiceDataAccess dataAccess = APInvoiceDataAccess.Create(dbSetting);
                    APInvoiceEntity dataEntity = dataAccess.NewAPInvoice();
                    ThreadForm editForm = new ThreadForm(typeof(FormAPInvoiceEdit).AssemblyQualifiedName, new object[] { APInvoiceFormAction.New, dataEntity, dbSetting });
                    editForm.Show();
                }
                catch (Exception ex)
                {
                    AppMessage.ShowErrorMessage(null, ex.Message);
                }
            }
        }

        /// <summary>
        /// Serves the New link, the Insert key and the New context-menu item. Neither sender nor e
        /// is read, so callers may pass null.
        /// </summary>
        private void labelNewAPInvoice_Click(object sender, EventArgs e)
        {
            if (myUserAuthentication.AccessRight.IsAccessible("AP_IV_NEW", true))
            {
                try
                {
                    APInvoiceDataAccess dataAccess = APInvoiceDataAccess.Create(this.myDBSetting);
                    APInvoiceEntity dataEntity = dataAccess.NewAPInvoice();
                    ThreadForm editForm = new ThreadForm(typeof(FormAPInvoiceEdit).AssemblyQualifiedName, new object[] { APInvoiceFormAction.New, dataEntity, this.myDBSetting });
                    editForm.Show();
                }
                catch (Exception ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }
        }

        /// <summary>
        /// Serves the Find link and F3. It opens FormAPInvoiceList modally over this window, and
        /// the using block disposes it once it closes.
        /// </summary>
        private void labelEditAPInvoice_Click(object sender, EventArgs e)
        {
            using (FormAPInvoiceList frm = new FormAPInvoiceList(myDBSetting))
            {
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Serves the Print link and F7; the call passes none of this window's state, not even its
        /// DBSetting.
        /// </summary>
        private void labelPrintAPInvoice_Click(object sender, EventArgs e)
        {
            CommandCenter.PrintAPInvoiceListing();
        }

        /// <summary>
        /// Follows EditDocument but opens View mode and skips the fiscal-year and other-source
        /// checks. The purchase-agent filter still ends the call without a message from this
        /// method.
        /// </summary>
        public static void ViewDocument(DBSetting dbSetting, long docKey)
        {
            UserAuthentication auth = UserAuthentication.GetOrCreate(dbSetting);
            if (auth.AccessRight.IsAccessible("AP_IV_VIEW", true))
            {
                try
                {
                    APInvoiceDataAccess dataAccess = APInvoiceDataAccess.Create(dbSetting);
                    APInvoiceEntity dataEntity = dataAccess.GetAPInvoice(docKey);

                    // To determine current user has rights on this purchase agent doc or not
                    if (!auth.FilterAgent.IsValidPurchaseAgent(dataEntity.PurchaseAgent.ToString()))
                    {
                        return;
                    }

                    ThreadForm editForm = new ThreadForm(typeof(FormAPInvoiceEdit).AssemblyQualifiedName, new object[] { APInvoiceFormAction.View, dataEntity, dbSetting });
                    editForm.Show();
                }
                catch (Exception ex)
                {
                    AppMessage.ShowErrorMessage(null, ex.Message);
                }
            }
        }

        /// <summary>
        /// New calls its handler directly; the other items click the matching button so the button
        /// handler's access and selection checks run.
        /// </summary>
        private void popupMenu_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (e.Item == this.barBtnNew)
            {
                this.labelNewAPInvoice_Click(null, null);
            }
            else if (e.Item == this.barBtnEdit)
            {
                this.editButton.PerformClick();
            }
            else if (e.Item == this.barBtnView)
            {
                this.viewButton.PerformClick();
            }
            else if (e.Item == this.barBtnDelete)
            {
                this.deleteButton.PerformClick();
            }
            else if (e.Item == this.barBtnRefresh)
            {
                this.refreshButton.PerformClick();
            }
        }

        /// <summary>
        /// Reloads the grid and then runs OnFormLoadData, so the script hook follows every reload,
        /// not only the first one.
        /// </summary>
        private void refreshButton_Click(object sender, EventArgs e)
        {
            this.apInvoiceGrid1.FillGrid(false);
            FormLoadDataEventArgs args = new FormLoadDataEventArgs(this.myDBSetting, barManager1, panelCmd, panelGrid, apInvoiceGrid1.GridControl, this);
            this.myScriptObject.RunMethod("OnFormLoadData", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Public and virtual; it runs at load and from the access-right listener, and shows the
        /// design-listing item only to users with TOOLS_RPT_SHOW.
        /// </summary>
        public virtual void RefreshDesignReport()
        {
            bool showed = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignListingStyleReport.Visibility = showed.ToBarItemVisibility();
        }

        /// <summary>
        /// The hyperlinks forward to the label handlers with null arguments, which those handlers
        /// never read.
        /// </summary>
        private void lblFind_OpenLink(object sender, OpenLinkEventArgs e)
        {
            labelEditAPInvoice_Click(null, null);
        }

        private void lblNew_OpenLink(object sender, OpenLinkEventArgs e)
        {
            labelNewAPInvoice_Click(null, null);
        }

        private void lblPrint_OpenLink(object sender, OpenLinkEventArgs e)
        {
            labelPrintAPInvoice_Click(null, null);
        }

        /// <summary>
        /// Loads data only when the grid has no DataSource and is about to be shown, so later
        /// clicks just hide or show it without reloading. When the grid is shown, focus moves into
        /// it so keyboard navigation starts there.
        /// </summary>
        private void labelShowGrid_Click(object sender, EventArgs e)
        {
            if (this.apInvoiceGrid1.DataSource == null && !this.panelGrid.Visible)
            {
                this.apInvoiceGrid1.FillGrid(false);
                FormLoadDataEventArgs args = new FormLoadDataEventArgs(this.myDBSetting, barManager1, panelCmd, panelGrid, apInvoiceGrid1.GridControl, this);
                this.myScriptObject.RunMethod("OnFormLoadData", new Type[] { args.GetType() }, new object[] { args });
            }
            this.panelGrid.Visible = !this.panelGrid.Visible;
            if (this.panelGrid.Visible)
            {
                this.apInvoiceGrid1.GridControl.Focus();
            }
        }

        /// <summary>
        /// Bundles the DBSetting, bar manager, command panel, grid panel, grid control and form for
        /// the script hooks. Every value is fixed at construction and exposed read-only.
        /// </summary>
        public class FormEventArgs
        {
            DevExpress.XtraBars.BarManager myBarManager;
            DevExpress.XtraEditors.PanelControl myPanelAction;
            DevExpress.XtraEditors.PanelControl myPanelGrid;
            DevExpress.XtraGrid.GridControl myGridControl;
            FormAPInvoiceCmd myForm;
            DBSetting myDBSetting;

            public FormEventArgs(DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormAPInvoiceCmd form)
            {
                this.myDBSetting = dbSetting;
                this.myBarManager = barManager;
                this.myPanelAction = pnlAction;
                this.myPanelGrid = pnlGrid;
                this.myGridControl = gridControl;
                this.myForm = form;
            }

            public DBSetting DBSetting
            {
                get { return this.myDBSetting; }
            }
             
            public DevExpress.XtraBars.BarManager BarManager
            {
                get { return this.myBarManager; }
            }

            /// <summary>
            /// Each caller in this window passes panelCmd here.
            /// </summary>
            public DevExpress.XtraEditors.PanelControl PanelAction
            {
                get { return this.myPanelAction; }
            }

            public DevExpress.XtraEditors.PanelControl PanelGrid
            {
                get { return this.myPanelGrid; }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get { return this.myGridControl; }
            }

            public FormAPInvoiceCmd Form
            {
                get { return this.myForm; }
            }       

        }

        /// <summary>
        /// Adds nothing to FormEventArgs. Each hook gets its own subclass, and that type is passed
        /// to RunMethod as the parameter type; this one goes to OnFormInitialize at the end of
        /// load.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormAPInvoiceCmd form)
                : base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form)
            {

            }
        }

        /// <summary>
        /// Passed to OnFormClosed after the settings file has been saved.
        /// </summary>
        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormAPInvoiceCmd form)
                : base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form)
            {

            }
        }

        /// <summary>
        /// Passed to OnFormLoadData after every grid fill: at startup, on refresh and on the first
        /// show through labelShowGrid_Click.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            public FormLoadDataEventArgs(DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormAPInvoiceCmd form)
                : base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form)
            {

            }
        }
    }
}
