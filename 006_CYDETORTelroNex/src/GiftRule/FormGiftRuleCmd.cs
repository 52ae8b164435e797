/*
 * Shows gift rule documents in a read-only grid and lets the user create, view, edit, delete,
 * drill into, print and preview them. The constructor builds the command and report objects,
 * registers UpdateDataSet with GiftRuleCommand.DataSetUpdate for this database setting, and then
 * binds the grid. FormClosed unbinds the grid and removes that same registration, so the two steps
 * must stay paired. UpdateDataSet merges each pushed single-document data set into the bound table
 * by DocKey, adding, updating or removing one row. New, view, edit, delete, print and preview each
 * check an access right code first, and entry forms open through the static StartEntryForm.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.XtraUtils;
using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.GL;

namespace CYDETOR.TelroNex.GiftRule
{

    [SingleInstanceThreadForm]
    public class FormGiftRuleCmd : DevExpress.XtraEditors.XtraForm
    {
        #region Instance Data Memebers

        DBSetting myDBSetting;
        GiftRuleCommand myGiftCommand;
        GiftRuleReport myGiftReport;
        /// <summary>
        /// Loaded from the per-user file GiftReportOption.setting, or created with defaults; it is
        /// passed to print and preview and saved again after the options dialog closes.
        /// </summary>
        BasicReportOption myReportOption;
        /// <summary>
        /// Holds the exact delegate instance registered with DataSetUpdate, so FormClosed can
        /// remove that same instance; it is set to null after removal so a repeated close does not
        /// remove it twice.
        /// </summary>
        AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
        UserAuthentication myUserAuthentication;
        /// <summary>
        /// Tracks the mouse button on gridView1 so a double-click drills down only when the left
        /// button caused it.
        /// </summary>
        private CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper;
        #endregion

        #region Designer Members

        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonEdit;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRefresh;
        private DevExpress.XtraEditors.SimpleButton simpleButtonView;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colGiftDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colGiftTotalAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress1;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress2;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress3;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress4;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone;
        private DevExpress.XtraGrid.Columns.GridColumn colEmailAddress;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.SimpleButton simpleButtonNew;
        private DevExpress.XtraGrid.Columns.GridColumn colJEDocNo;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barbtnDesignGiftReport;
        private DevExpress.XtraBars.BarButtonItem barBtnReportOption;
        private CYDETOR.TelroNex.Controls.PrintButton printButton1;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarButtonItem barBtnSetting;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedUser;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedTime;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModifiedUser;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModified;
        private DevExpress.XtraGrid.Columns.GridColumn colICBusinessRegNo;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colToTaxCurrencyRate;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxCurrencyGiftTotalAmount;
        #endregion

        #region Constructors
        public FormGiftRuleCmd(DBSetting dbSetting)
        {
            // Creates gridView1 and the other controls, so it must run before MouseDownHelper.Init
            // and CustomizeGridLayout use them.
            InitializeComponent();

            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = Application.Icon;

            myDBSetting = dbSetting;
            myGiftCommand = GiftRuleCommand.Create(dbSetting);
            myGiftReport = new GiftRuleReport(dbSetting, myGiftCommand);
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(gridView1);

            InitializeFormControl();
            // Keyed by this form's Name, which InitializeComponent sets to FormGiftRuleCmd,
            // together with the grid view.
            new TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gridView1);

            GiftRuleCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(this.UpdateDataSet));

            // Runs before the grid is bound, so myReportOption is never null by the time print or
            // preview can be clicked.
            LoadReportOption();

            gridControl1.DataSource = myGiftCommand.LoadGiftTable();
        }

        private void InitializeFormControl()
        {
            // Keys are data field names, not column names; for example CreatedTimeStamp is the
            // field behind colCreatedTime, so renaming a field here or in the grid must be done in
            // both places.
            TelroNex.XtraUtils.FormControlUtil util = new TelroNex.XtraUtils.FormControlUtil(myDBSetting);
            util.AddField("GiftTotalAmount", "Currency");
            util.AddField("ToTaxCurrencyRate", "CurrencyRate");
            util.AddField("TaxCurrencyGiftTotalAmount", "Currency");
            util.AddField("DocDate", "Date");
            util.AddField("CreatedTimeStamp", "DateTime");
            util.AddField("LastModified", "DateTime");
            util.InitControls(this);
        }

        #endregion

        /// <summary>
        /// Receives a changed document as ds.Tables[0]; only its first row is read, and that row
        /// must carry DocKey.
        /// </summary>
        private void UpdateDataSet(System.Data.DataSet ds, AsyncDataSetUpdateAction action)
        {
            System.Data.DataTable dtRef = (System.Data.DataTable)gridControl1.DataSource;
            // Rows.Find needs a primary key, so without one on the loaded table the push is
            // ignored and the grid stays as it was until Refresh.
            if (dtRef.PrimaryKey.Length == 0) return;

            System.Data.DataTable dt = ds.Tables[0];
            long key = CYDETOR.Data.Convert.ToInt64(dt.Rows[0]["DocKey"]);
            System.Data.DataRow row = dtRef.Rows.Find(key);
            if (action == AsyncDataSetUpdateAction.Update)
            {
                // A document not yet in the list gets a detached new row, so the Update action
                // covers both new and changed documents.
                if (row == null)
                    row = dtRef.NewRow();

                // Copies only the columns whose names exist in both tables; grid-only columns keep
                // their old value unless set below.
                foreach (System.Data.DataColumn c in dtRef.Columns)
                {
                    int index = dt.Columns.IndexOf(c.ColumnName);
                    if (index >= 0)
                    {
                        // The pushed data carries only the journal key, so the visible JEDocNo is
                        // looked up with one query per update; no matching JE row gives an empty
                        // string.
                        if (c.ColumnName == "JEDocKey")
                        {
                            object jeDocNo = myDBSetting.ExecuteScalar("SELECT DocNo FROM JE WHERE DocKey = ?", dt.Rows[0][index]);
                            if (jeDocNo != null)
                                row["JEDocNo"] = jeDocNo.ToString();
                            else
                                row["JEDocNo"] = "";
                        }

                        // JEDocKey itself is still copied, because GoToDocument reads it to open
                        // the journal entry.
                        row[c] = dt.Rows[0][index];
                    }
                }
                row.EndEdit();
                // The new row is added only after every value is set and EndEdit has run, so the
                // table never holds a half-filled row.
                if (row.RowState == System.Data.DataRowState.Detached)
                    dtRef.Rows.Add(row);

                // Row handles are positions in the sorted and filtered view, not table indexes, so
                // the loop matches on DocKey; if the document shows third after sorting,
                // FocusedRowHandle becomes 2.
                for (int i = 0; i < gridView1.RowCount; i++)
                {
                    System.Data.DataRow r = gridView1.GetDataRow(i);
                    if (r != null && CYDETOR.Data.Convert.ToInt64(r["DocKey"]) == key)
                    {
                        gridView1.FocusedRowHandle = i;
                        break;
                    }
                }
            }
            else
            {
                // Any action other than Update is treated as removal. AcceptChanges then drops the
                // deleted row from the table, and it also runs when the key was not found.
                if (row != null) row.Delete();
                dtRef.AcceptChanges();
            }
        }

        //Operation
        private void NewDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_GST_GiftRule_NEW", this))
                return;

            // The entry form opens on its own, and the list picks up the saved document later
            // through UpdateDataSet.
            GiftRuleEntity entity = myGiftCommand.NewGift();
            StartEntryForm(myDBSetting, entity);
        }

        private void ViewDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_GST_GiftRule_VIEW", this))
                return;

            // GetDataRow returns null when no row is focused, for example on an empty grid, so the
            // method does nothing.
            DataRow r = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (r == null) return;
            try
            {
                GiftRuleEntity entity = myGiftCommand.ViewGift(CYDETOR.Data.Convert.ToInt64(r["DocKey"]));

                // A null entity means the document was not found, for example after another user
                // deleted it; a message is shown instead of opening a form.
                if (entity == null)
                {
                    AppMessage.ShowMessage(Localizer.GetString(FormGiftCmdStringId.ErrorMessage_RecordDoesNotExist));
                    return;
                }

                StartEntryForm(myDBSetting, entity);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void EditDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_GST_GiftRule_EDIT", this))
                return;

            DataRow r = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (r == null) return;

            try
            {
                // Uses the same null and AppException handling as ViewDocument, but the error
                // message is shown with this form as owner.
                GiftRuleEntity entity = myGiftCommand.EditGift(CYDETOR.Data.Convert.ToInt64(r["DocKey"]));

                if (entity == null)
                {
                    AppMessage.ShowMessage(Localizer.GetString(FormGiftCmdStringId.ErrorMessage_RecordDoesNotExist));
                    return;
                }

                StartEntryForm(myDBSetting, entity);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void DeleteDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_GST_GiftRule_DELETE", this))
                return;

            DataRow r = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (r == null) return;
            // The confirmation text includes the DocNo of the focused row.
            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(FormGiftRuleEntryStringId.ConfirmMessage_DeleteGiftRule, r["DocNo"].ToString())))
            {
                try
                {
                    myGiftCommand.DeleteGift(CYDETOR.Data.Convert.ToInt64(r["DocKey"]));
                    AppMessage.ShowInformationMessage(Localizer.GetString(FormGiftRuleEntryStringId.Msg_SuccessfulDeleted));
                }
                catch (System.Data.DBConcurrencyException)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(FormGiftCmdStringId.ErrorMessage_UnableToFindDocument));
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(ex.Message);
                }
            }
        }

        private void RefreshGrid()
        {
            // Replaces the bound table with a newly loaded one, so the focus and any row objects
            // held from the old table no longer apply.
            System.Data.DataTable dt = myGiftCommand.LoadGiftTable();
            gridControl1.DataSource = dt;
        }

        private void ShowAllRecords(bool isShowAll)
        {
            RefreshGrid();
        }

        //Option
        private void LoadReportOption()
        {
            try
            {
                // Any failure, such as a missing or unreadable file or a stored object of another
                // type, is swallowed and falls through to the default below, so the form still
                // opens.
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("GiftReportOption.setting");
            }
            catch (Exception) { }
            if (myReportOption == null)
                myReportOption = new BasicReportOption();
        }
        public void SaveReportOption()
        {
            // Writes to the same file name that LoadReportOption reads.
            PersistenceUtil.SaveUserSetting(myReportOption, "GiftReportOption.setting");
        }
        private void GoToDocument()
        {
            DevExpress.XtraGrid.Views.Base.ColumnView gridView = (DevExpress.XtraGrid.Views.Base.ColumnView)gridControl1.FocusedView;
            DataRow r = gridView.GetDataRow(gridView.FocusedRowHandle);
            if (r != null)
            {
                // Drilldown picks its target by the focused column: on JEDocNo with a nonzero
                // JEDocKey it opens the journal entry, and otherwise, for example on DocNo or on
                // JEDocNo with JEDocKey 0, it opens the gift document.
                if (gridView.FocusedColumn.FieldName == "JEDocNo" &&
                    CYDETOR.Data.Convert.ToInt64(r["JEDocKey"]) != 0)
                    AccountingDocumentDispatcher.Open(myDBSetting, "JE", CYDETOR.Data.Convert.ToInt64(r["JEDocKey"]), false);
                else
                    AccountingDocumentDispatcher.Open(myDBSetting, "GI", CYDETOR.Data.Convert.ToInt64(r["DocKey"]), false);
            }
        }

        //Public Method for call from other entry form
        public static void ViewDocument(DBSetting dbSetting, long docKey)
        {
            // Lets other forms open a gift document without this list window. It checks the same
            // view right with no owner form and builds its own GiftRuleCommand.
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("GL_GST_GiftRule_VIEW"))
                return;

            try
            {
                GiftRuleEntity entity = GiftRuleCommand.Create(dbSetting).ViewGift(docKey);

                if (entity == null)
                {
                    AppMessage.ShowMessage(Localizer.GetString(FormGiftCmdStringId.ErrorMessage_RecordDoesNotExist));
                    return;
                }

                StartEntryForm(dbSetting, entity);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        public static void StartEntryForm(DBSetting dbSetting, GiftRuleEntity giftEntity)
        {
            // ThreadForm builds FormGiftRuleEntry from the runtime types of both arguments, so
            // that form needs a constructor taking those types, and both arguments must be
            // non-null because GetType is called on them.
            ThreadForm frm = new ThreadForm(typeof(FormGiftRuleEntry).AssemblyQualifiedName,
                new Type[] { dbSetting.GetType(), giftEntity.GetType() },
                new object[] { dbSetting, giftEntity });
            frm.Show();

        }

        //event
        private void FormGiftCmd_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The grid is unbound first, then the update handler is removed, so pushed changes no
            // longer reach this closed form's table.
            gridControl1.DataSource = null;
            if (myUpdateDataSetDelegate != null)
            {
                GiftRuleCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
                myUpdateDataSetDelegate = null;
            }
        }

        private void barbtnDesignGiftReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myGiftReport.DesignReport();
        }

        private void barBtnReportOption_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CYDETOR.TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(myReportOption);
            // Saves every time the dialog returns, whether or not anything was changed.
            SaveReportOption();

        }

        private void printButton1_Print(object sender, TelroNex.Controls.PrintEventArgs e)
        {
            if (!UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("GL_GST_GiftRule_PRINT"))
                return;

            // The previous cursor is restored in finally, so a failing report does not leave the
            // wait cursor showing.
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                myGiftReport.PrintReport(e, myReportOption);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        private void previewButton1_Preview(object sender, TelroNex.Controls.PrintEventArgs e)
        {
            if (!UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("GL_GST_GiftRule_PREVIEW"))
                return;

            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                myGiftReport.PreviewReport(e, myReportOption);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        private void simpleButtonRefresh_Click(object sender, EventArgs e)
        {
            RefreshGrid();
        }

        private void simpleButtonNew_Click(object sender, EventArgs e)
        {
            NewDocument();
        }

        private void simpleButtonEdit_Click(object sender, EventArgs e)
        {
            EditDocument();
        }

        private void simpleButtonView_Click(object sender, EventArgs e)
        {
            ViewDocument();
        }

        private void simpleButtonDelete_Click(object sender, EventArgs e)
        {
            DeleteDocument();
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            // Ignores double-clicks not made with the left button, clicks outside a data row such
            // as on headers or empty space, and users without the SYS_BHV_DRILLDOWN right.
            if (!myMouseDownHelper.IsLeftMouseDown) return;

            if (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(gridView1).InRow)
            {
                if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                    GoToDocument();
            }
        }

        private void FormGiftCmd_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set, so the form sees keys before the grid; Escape closes the window.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
                return;
            }

            if (e.KeyCode == Keys.Delete)
            {
                // Goes through the Delete button, so the key takes the same path as a click,
                // including the access check and confirmation.
                simpleButtonDelete.PerformClick();
            }
        }

        #region Designer Code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each column's FieldName must match a column of the table from LoadGiftTable; for example
        /// colICBusinessRegNo reads ICNo, and gridView1 is not editable, so changes happen only
        /// through entry forms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGiftRuleCmd));
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
            this.simpleButtonNew = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonEdit = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonView = new DevExpress.XtraEditors.SimpleButton();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colICBusinessRegNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGiftDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGiftTotalAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJEDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmailAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedUser = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModifiedUser = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barbtnDesignGiftReport = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnReportOption = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnSetting = new DevExpress.XtraBars.BarButtonItem();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxCurrencyGiftTotalAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToTaxCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.previewButton1);
            this.panelControl1.Controls.Add(this.printButton1);
            this.panelControl1.Controls.Add(this.simpleButtonNew);
            this.panelControl1.Controls.Add(this.simpleButtonEdit);
            this.panelControl1.Controls.Add(this.simpleButtonDelete);
            this.panelControl1.Controls.Add(this.simpleButtonRefresh);
            this.panelControl1.Controls.Add(this.simpleButtonView);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // previewButton1
            // 
            resources.ApplyResources(this.previewButton1, "previewButton1");
            this.previewButton1.Name = "previewButton1";
            this.previewButton1.ReportType = "";
            this.previewButton1.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton1_Preview);
            // 
            // printButton1
            // 
            resources.ApplyResources(this.printButton1, "printButton1");
            this.printButton1.Name = "printButton1";
            this.printButton1.ReportType = "";
            this.printButton1.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton1_Print);
            // 
            // simpleButtonNew
            // 
            resources.ApplyResources(this.simpleButtonNew, "simpleButtonNew");
            this.simpleButtonNew.Name = "simpleButtonNew";
            this.simpleButtonNew.Click += new System.EventHandler(this.simpleButtonNew_Click);
            // 
            // simpleButtonEdit
            // 
            resources.ApplyResources(this.simpleButtonEdit, "simpleButtonEdit");
            this.simpleButtonEdit.Name = "simpleButtonEdit";
            this.simpleButtonEdit.Click += new System.EventHandler(this.simpleButtonEdit_Click);
            // 
            // simpleButtonDelete
            // 
            this.simpleButtonDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("simpleButtonDelete.Appearance.ForeColor")));
            this.simpleButtonDelete.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.simpleButtonDelete, "simpleButtonDelete");
            this.simpleButtonDelete.Name = "simpleButtonDelete";
            this.simpleButtonDelete.Click += new System.EventHandler(this.simpleButtonDelete_Click);
            // 
            // simpleButtonRefresh
            // 
            resources.ApplyResources(this.simpleButtonRefresh, "simpleButtonRefresh");
            this.simpleButtonRefresh.Name = "simpleButtonRefresh";
            this.simpleButtonRefresh.Click += new System.EventHandler(this.simpleButtonRefresh_Click);
            // 
            // simpleButtonView
            // 
            resources.ApplyResources(this.simpleButtonView, "simpleButtonView");
            this.simpleButtonView.Name = "simpleButtonView";
            this.simpleButtonView.Click += new System.EventHandler(this.simpleButtonView_Click);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocNo,
            this.colDocDate,
            this.colName,
            this.colICBusinessRegNo,
            this.colGiftDescription,
            this.colCurrencyCode,
            this.colToTaxCurrencyRate,
            this.colGiftTotalAmount,
            this.colTaxCurrencyGiftTotalAmount,
            this.colJEDocNo,
            this.colAddress1,
            this.colAddress2,
            this.colAddress3,
            this.colAddress4,
            this.colPhone,
            this.colEmailAddress,
            this.colCreatedUser,
            this.colCreatedTime,
            this.colLastModifiedUser,
            this.colLastModified});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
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
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            // 
            // colICBusinessRegNo
            // 
            resources.ApplyResources(this.colICBusinessRegNo, "colICBusinessRegNo");
            this.colICBusinessRegNo.FieldName = "ICNo";
            this.colICBusinessRegNo.Name = "colICBusinessRegNo";
            // 
            // colGiftDescription
            // 
            resources.ApplyResources(this.colGiftDescription, "colGiftDescription");
            this.colGiftDescription.FieldName = "GiftDescription";
            this.colGiftDescription.Name = "colGiftDescription";
            // 
            // colGiftTotalAmount
            // 
            resources.ApplyResources(this.colGiftTotalAmount, "colGiftTotalAmount");
            this.colGiftTotalAmount.FieldName = "GiftTotalAmount";
            this.colGiftTotalAmount.Name = "colGiftTotalAmount";
            // 
            // colJEDocNo
            // 
            resources.ApplyResources(this.colJEDocNo, "colJEDocNo");
            this.colJEDocNo.FieldName = "JEDocNo";
            this.colJEDocNo.Name = "colJEDocNo";
            // 
            // colAddress1
            // 
            resources.ApplyResources(this.colAddress1, "colAddress1");
            this.colAddress1.FieldName = "Address1";
            this.colAddress1.Name = "colAddress1";
            // 
            // colAddress2
            // 
            resources.ApplyResources(this.colAddress2, "colAddress2");
            this.colAddress2.FieldName = "Address2";
            this.colAddress2.Name = "colAddress2";
            // 
            // colAddress3
            // 
            resources.ApplyResources(this.colAddress3, "colAddress3");
            this.colAddress3.FieldName = "Address3";
            this.colAddress3.Name = "colAddress3";
            // 
            // colAddress4
            // 
            resources.ApplyResources(this.colAddress4, "colAddress4");
            this.colAddress4.FieldName = "Address4";
            this.colAddress4.Name = "colAddress4";
            // 
            // colPhone
            // 
            resources.ApplyResources(this.colPhone, "colPhone");
            this.colPhone.FieldName = "Phone";
            this.colPhone.Name = "colPhone";
            // 
            // colEmailAddress
            // 
            resources.ApplyResources(this.colEmailAddress, "colEmailAddress");
            this.colEmailAddress.FieldName = "EmailAddress";
            this.colEmailAddress.Name = "colEmailAddress";
            // 
            // colCreatedUser
            // 
            resources.ApplyResources(this.colCreatedUser, "colCreatedUser");
            this.colCreatedUser.FieldName = "CreatedUserID";
            this.colCreatedUser.Name = "colCreatedUser";
            // 
            // colCreatedTime
            // 
            resources.ApplyResources(this.colCreatedTime, "colCreatedTime");
            this.colCreatedTime.FieldName = "CreatedTimeStamp";
            this.colCreatedTime.Name = "colCreatedTime";
            // 
            // colLastModifiedUser
            // 
            resources.ApplyResources(this.colLastModifiedUser, "colLastModifiedUser");
            this.colLastModifiedUser.FieldName = "LastModifiedUserID";
            this.colLastModifiedUser.Name = "colLastModifiedUser";
            // 
            // colLastModified
            // 
            resources.ApplyResources(this.colLastModified, "colLastModified");
            this.colLastModified.FieldName = "LastModified";
            this.colLastModified.Name = "colLastModified";
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barbtnDesignGiftReport,
            this.barBtnReportOption,
            this.barSubItem2,
            this.barBtnSetting});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 5;
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnDesignGiftReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnReportOption)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barbtnDesignGiftReport
            // 
            resources.ApplyResources(this.barbtnDesignGiftReport, "barbtnDesignGiftReport");
            this.barbtnDesignGiftReport.Id = 1;
            this.barbtnDesignGiftReport.Name = "barbtnDesignGiftReport";
            this.barbtnDesignGiftReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnDesignGiftReport_ItemClick);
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
            // barSubItem2
            // 
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            this.barSubItem2.Id = 3;
            this.barSubItem2.MergeOrder = 1;
            this.barSubItem2.Name = "barSubItem2";
            // 
            // barBtnSetting
            // 
            resources.ApplyResources(this.barBtnSetting, "barBtnSetting");
            this.barBtnSetting.Id = 4;
            this.barBtnSetting.Name = "barBtnSetting";
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            // 
            // colTaxCurrencyGiftTotalAmount
            // 
            resources.ApplyResources(this.colTaxCurrencyGiftTotalAmount, "colTaxCurrencyGiftTotalAmount");
            this.colTaxCurrencyGiftTotalAmount.FieldName = "TaxCurrencyGiftTotalAmount";
            this.colTaxCurrencyGiftTotalAmount.Name = "colTaxCurrencyGiftTotalAmount";
            // 
            // colToTaxCurrencyRate
            // 
            resources.ApplyResources(this.colToTaxCurrencyRate, "colToTaxCurrencyRate");
            this.colToTaxCurrencyRate.FieldName = "ToTaxCurrencyRate";
            this.colToTaxCurrencyRate.Name = "colToTaxCurrencyRate";
            // 
            // FormGiftRuleCmd
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormGiftRuleCmd";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormGiftCmd_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormGiftCmd_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }



}
