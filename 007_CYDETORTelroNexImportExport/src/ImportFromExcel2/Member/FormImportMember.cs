/*
 * Loads member rows pasted from the clipboard into a grid so the user can review and edit them,
 * then saves them through an ImportMember object created when the form loads. Paste copies the
 * date-format index and the two auto-create options into ImportMember, parses the tab-delimited
 * text, then binds the resulting ImportMemberTable to the grid and the status memo. Each cell edit
 * is pushed back with UpdateDataSet, and Import commits everything with SaveDataSet. The four code
 * lookups are built at load, reloaded when the form is reactivated after losing focus, and queried
 * while cells are drawn.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.POSLookupEditBuilder;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.Misc;
using DevExpress.XtraTab;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;
using DevExpress.XtraGrid;
using MemberTypeLookupEditBuilder = CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.MemberTypeLookupEditBuilder;
using RaceLookupEditBuilder = CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.RaceLookupEditBuilder;


namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Member
{
    [SingleInstanceThreadForm]
    public class FormImportMember : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Shared with every lookup builder, the UDF grid setup, FormControlUtil and the range-set
        /// dialog, and forwarded to any form launched from here.
        /// </summary>
        DBSetting myDBSetting;
        /// <summary>
        /// Created in Load. It holds the parsed table, the import options and the last error text,
        /// and it backs every grid edit and the final save.
        /// </summary>
        ImportMember myImportMember;

        /// <summary>
        /// Set by Deactivate and cleared by Activated, so a refresh happens only on the first
        /// activation after focus was lost.
        /// </summary>
        bool myFormDeactivated;

        /// <summary>
        /// The builders are kept after load so Activated can refresh them and CustomDrawCell can
        /// read their tables.
        /// </summary>
        AreaLookupEditBuilder myAreaLookupEditBuilder;
        DebtorLookupEditBuilder myDebtorLookupEditBuilder;
        MemberTypeLookupEditBuilder myMemberTypeLookupEditBuilder;
        RaceLookupEditBuilder myRaceLookupEditBuilder;

        /// <summary>
        /// Appended to window titles by InitForm and passed to the constructor of a launched form.
        /// </summary>
        string myMainFormText;
        BarManager myMainBarManager;

        private System.ComponentModel.IContainer components;
        private SimpleButton simpleButtonClose;
        private PanelHeader panelHeader1;
        private System.Windows.Forms.Label label6;
        private ComboBoxEdit comboBoxEditDateFormat;
        private System.Windows.Forms.Label label4;
        private CheckEdit checkEditAutoDebtor;
        private CheckEdit checkEditAutoArea;
        private SimpleButton simpleButtonPaste;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private SimpleButton simpleButtonRangeSet;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage xtraTabPage1;
        private GridControl gridControl1;
        private GridView gridView1;
        private GridColumn colStatus;
        private GridColumn colMemberNo;
        private GridColumn colMemberType;
        private GridColumn colID;
        private GridColumn colName;
        private GridColumn colAddress1;
        private GridColumn colAddress2;
        private GridColumn colAddress3;
        private GridColumn colAddress4;
        private GridColumn colPostCode;
        private GridColumn colAreaCode;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditArea;
        private GridColumn colEmailAddress;
        private GridColumn colNote;
        private GridColumn colExpiryDate;
        private GridColumn colIsActive;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private GridColumn colRowNo;
        private GridColumn colSuccessed;
        private GridColumn colDepartment;
        private GridColumn colTitle;
        private GridColumn colMobilePhone;
        private GridColumn colDirectPhone;
        private GridColumn colDirectFax;
        private GridColumn colIMAddress;
        private XtraTabPage xtraTabPage2;
        private MemoEdit memoEditCriteria;
        private SplitContainerControl splitContainerControl1;
        private SimpleButton simpleButtonImport;
        private System.Windows.Forms.Label label7;
        private MemoEdit memoEditStatus;
        private System.Windows.Forms.Label label3;
        private UCClipboardDataEncoding ucClipboardDataEncoding;
        private GridColumn colIndividual;
        private GridColumn colRace;
        private GridColumn colGender;
        private GridColumn colDOB;
        private GridColumn colDebtorCode;
        private GridColumn colCompanyName;
        private GridColumn colRegisterDate;
        private GridColumn colOpeningPoints;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditMemberType;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditRace;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditDebtor;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditGender;
        private BarManager barManager1;
        private Bar bar1;
        private BarButtonItem barButtonItem1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarSubItem barSubItem1;

        /// <summary>
        /// Only dbSetting is required. The title and bar manager may be null, and InitForm falls
        /// back to adding a Window menu when the bar manager is missing.
        /// </summary>
        public FormImportMember(DBSetting dbSetting, string mainFormText, BarManager mainBarManager)
        {
            if (dbSetting == null)
                throw new ArgumentNullException("setting");
            
            this.myDBSetting = dbSetting;
            this.myMainFormText = mainFormText;
            this.myMainBarManager = mainBarManager;

            InitializeComponent();
            this.AfterInitializeComponent();

        }

        /// <summary>
        /// ImportMember is created before the lookups and field formats are set up, and UDF columns
        /// are added to the grid last. A DataAccessException from any of these steps is shown and
        /// then the form closes.
        /// </summary>
        private void FormImportMember_Load(object sender, EventArgs e)
        {
            try
            {
                myImportMember = ImportMember.Create(myDBSetting);

                InitLookupEdit();
                this.InitFormControls();

                UDFUtil udfUtility = new UDFUtil(myDBSetting);
                udfUtility.SetupGrid(gridView1, "Member");
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                this.Close();
            }
        }

        private void InitLookupEdit()
        {
            myAreaLookupEditBuilder = new AreaLookupEditBuilder();
            myAreaLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditArea, myDBSetting);

            myDebtorLookupEditBuilder = new DebtorLookupEditBuilder();
            myDebtorLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditDebtor, myDBSetting);

            myMemberTypeLookupEditBuilder = new MemberTypeLookupEditBuilder();
            myMemberTypeLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditMemberType, myDBSetting);

            myRaceLookupEditBuilder = new RaceLookupEditBuilder();
            myRaceLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditRace, myDBSetting);

            // Gender values are fixed rather than read from the database. The first row lets a
            // null value display as empty text, "M" and "F" get localized captions, and the text
            // "(null)" maps to a null caption. The designer binds ValueMember to GenderValue and
            // DisplayMember to GenderText.
            DataTable genderDT = new DataTable();
            genderDT.Columns.Add("GenderValue", typeof(string));
            genderDT.Columns.Add("GenderText", typeof(string));

            genderDT.Rows.Add(DBNull.Value, string.Empty);
            genderDT.Rows.Add("M", Localizer.GetString(FormImportMemberStringId.Male));
            genderDT.Rows.Add("F", Localizer.GetString(FormImportMemberStringId.Female));
            genderDT.Rows.Add("(null)", DBNull.Value);

            repositoryItemLookUpEditGender.DataSource = genderDT;
        }

        private void InitFormControls()
        {
            // Declares DOB, RegisterDate and ExpiryDate as dates and OpeningPoints as currency;
            // InitControls then applies these field kinds to the form's controls.
            FormControlUtil util = new FormControlUtil(myDBSetting, false);
            util.AddField("DOB", "Date");
            util.AddField("OpeningPoints", "Currency");
            util.AddField("RegisterDate", "Date");
            util.AddField("ExpiryDate", "Date");
            util.InitControls(this);
        }

        /// <summary>
        /// Lookups are reloaded only after the form has lost focus, so codes added in other windows
        /// appear here. A failed refresh is reported once and retried after the form next loses
        /// focus.
        /// </summary>
        private void FormImportMember_Activated(object sender, EventArgs e)
        {
            if (!myFormDeactivated)
                return;

            try
            {              
                myAreaLookupEditBuilder.Refresh(repositoryItemLookUpEditArea);
                myDebtorLookupEditBuilder.Refresh(repositoryItemLookUpEditDebtor);
                myMemberTypeLookupEditBuilder.Refresh(repositoryItemLookUpEditMemberType);
                myRaceLookupEditBuilder.Refresh(repositoryItemLookUpEditRace);
                
                // Cleared only when all four refreshes succeed. If one throws, the catch below
                // clears the flag instead, so the refresh is not retried until the form loses
                // focus again.
                myFormDeactivated = false;
            }
            catch (DataAccessException ex)
            {
                // The dialog would otherwise deactivate the form and its closing would start
                // another refresh.
                myFormDeactivated = false;
                this.Deactivate -= new System.EventHandler(this.FormImportMember_Deactivate);
                try
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
                finally
                {
                    // Re-attached in finally so that deactivation tracking resumes even if showing
                    // the message throws.
                    this.Deactivate += new System.EventHandler(this.FormImportMember_Deactivate);
                }
            }
        }

        private void FormImportMember_Deactivate(object sender, EventArgs e)
        {
            myFormDeactivated = true;
        }

        /// <summary>
        /// Every edit is written back to ImportMember immediately. Handles that map to no DataRow
        /// are ignored.
        /// </summary>
        private void gridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            DataRow row = gridView1.GetDataRow(e.RowHandle);
            if (row == null)
                return;

            try
            {
                myImportMember.UpdateDataSet(row);
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Colors only the Status cell. Matching ignores case, so "update" turns yellow, "New"
        /// green and "Error" red, while any other value or null stays white. The text color is the
        /// opposite of the back color so it stays readable.
        /// </summary>
        private void gridView1_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName.Equals("Status", StringComparison.OrdinalIgnoreCase))
            {
                object val = gridView1.GetRowCellValue(e.RowHandle, "Status");
                Color statusColor = Color.White;

                if (val != null)
                {
                    string status = val.ToString();

                    if (status.Equals("New", StringComparison.OrdinalIgnoreCase))
                    {
                        statusColor = Color.Green;
                    }
                    else if (status.Equals("Update", StringComparison.OrdinalIgnoreCase))
                    {
                        statusColor = Color.Yellow;
                    }
                    else if (status.Equals("Error", StringComparison.OrdinalIgnoreCase))
                    {
                        statusColor = Color.Red;
                    }
                }

                e.Appearance.BackColor = statusColor;
                e.Appearance.ForeColor = RgbHsl.GetOppositeColor(statusColor);
            }
        }

        /// <summary>
        /// For the four lookup columns, a code that is missing from the lookup's table is drawn as
        /// its raw text. This keeps pasted codes visible even before they exist in the database.
        /// Single quotes are doubled to fit DataTable.Select filter syntax, so O'Neil becomes
        /// 'O''Neil'. Debtor codes are matched against the AccNo column.
        /// </summary>
        private void gridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            DataRow row = gridView1.GetDataRow(e.RowHandle);
            
            if (e.Column.FieldName.Equals("AreaCode", StringComparison.OrdinalIgnoreCase))
            {
                string areaCode = row["AreaCode"].ToString();
                if (myAreaLookupEditBuilder.GetDataTable().Select("AreaCode='" + areaCode.Replace("'", "''") + "'").Length == 0)
                {
                    e.DisplayText = areaCode;
                    e.Handled = true;
                }
            }
            if (e.Column.FieldName.Equals("DebtorCode", StringComparison.OrdinalIgnoreCase))
            {
                string debtorCode = row["DebtorCode"].ToString();
                if (myDebtorLookupEditBuilder.GetDataTable().Select("AccNo='" + debtorCode.Replace("'", "''") + "'").Length == 0)
                {
                    e.DisplayText = debtorCode;
                    e.Handled = true;
                }
            }
            if (e.Column.FieldName.Equals("MemberType", StringComparison.OrdinalIgnoreCase))
            {
                string memberType = row["MemberType"].ToString();
                if (myMemberTypeLookupEditBuilder.GetDataTable().Select("MemberType='" + memberType.Replace("'", "''") + "'").Length == 0)
                {
                    e.DisplayText = memberType;
                    e.Handled = true;
                }
            }
            if (e.Column.FieldName.Equals("Race", StringComparison.OrdinalIgnoreCase))
            {
                string race = row["Race"].ToString();
                if (myRaceLookupEditBuilder.GetDataTable().Select("Race='" + race.Replace("'", "''") + "'").Length == 0)
                {
                    e.DisplayText = race;
                    e.Handled = true;
                }
            }
            
        }

        private void simpleButtonPaste_Click(object sender, EventArgs e)
        {
            // The wait cursor is restored in finally, whether parsing succeeds, fails or throws.
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                string text = ucClipboardDataEncoding.GetClipboardText();
                
                // Empty clipboard text skips parsing entirely and shows a localized message
                // instead.
                if (text.Length > 0)
                {
                    // The options are read from the controls on every paste, so changing them
                    // affects only the next paste. DateTimeOption receives the combo box's item
                    // index, which is -1 when nothing is selected.
                    myImportMember.DateTimeOption = comboBoxEditDateFormat.SelectedIndex;
                    myImportMember.AutoCreateDebtorCode = checkEditAutoDebtor.Checked;
                    myImportMember.AutoCreateArea = checkEditAutoArea.Checked;
                    if (myImportMember.ImportFromTabDelimitedText(text))
                    {
                        // ImportMemberTable becomes the grid's source only after a successful
                        // parse. A failed parse leaves the previous data in place and shows the
                        // Error text.
                        gridControl1.DataSource = myImportMember.ImportMemberTable;

                        // Existing bindings are cleared before rebinding so that repeated pastes
                        // do not add a second binding. The memo then follows the StatusDesc of the
                        // grid's current row.
                        memoEditStatus.DataBindings.Clear();
                        memoEditStatus.DataBindings.Add("EditValue", myImportMember.ImportMemberTable, "StatusDesc");

                        // After a successful parse, the Error text is shown on the second tab
                        // rather than as a message box.
                        memoEditCriteria.EditValue = myImportMember.Error;

                    }
                    else
                    {

                        AppMessage.ShowErrorMessage(this, myImportMember.Error);

                    }
                }
                else
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardIsNothing));
                }
            }
            catch (ExternalException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardError));
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }     
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
      

        private void simpleButtonRangeSet_Click(object sender, EventArgs e)
        {
            // Runs before the selection is counted and before the dialog reads the grid.
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);

            // Rows are chosen through the grid's multi-row selection. With nothing selected, no
            // dialog opens.
            if (gridView1.SelectedRowsCount > 0)
            {
                // Grid repaints are held off while the range-set dialog works on the view, and
                // EndUpdate redraws the grid once after the dialog closes.
                gridView1.BeginUpdate();

                using (FormImportMemberRangeSet frmGridRangeSet = new FormImportMemberRangeSet(gridView1,myDBSetting))
                {
                    frmGridRangeSet.ShowDialog(this);
                }
                
                gridView1.EndUpdate();
            }
        }

        private void simpleButtonImport_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // Runs before saving, and SaveDataSet then commits the import table. The success
                // message appears only when SaveDataSet returns true; false produces no message
                // here.
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);

                if (myImportMember.SaveDataSet())
                {
                    AppMessage.ShowInformationMessage(this, Localizer.GetString(ImportExportStringId.ShowMessage_ImportSuccess));
                }

            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void simpleButtonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Passed to ThreadForm as the setup callback for a newly launched form. When a main bar
        /// manager exists and the form carries SingleInstanceThreadForm or implements IAppForm, its
        /// menu is merged unless the attribute turns merging off. Otherwise a Window menu is added
        /// and " - " plus the main title is appended.
        /// </summary>
        private void InitForm(Form form)
        {
            // Maximized is the default. Only a SingleInstanceThreadForm attribute, and only when a
            // bar manager exists, can override it. For example, a form with the attribute and
            // MergeMainMenu false keeps its own title and takes the attribute's WindowState.
            FormWindowState formWindowState = FormWindowState.Maximized;

            //Merge into the Main Menu
            if (myMainBarManager != null)
            {
                Type formType = form.GetType();
                object[] attributes = formType.GetCustomAttributes(typeof(SingleInstanceThreadFormAttribute), false);
                if (attributes.Length > 0 || (formType.GetInterface("IAppForm") != null))
                {
                    bool isMergeMenu = true;
                    if (attributes.Length > 0)
                    {
                        SingleInstanceThreadFormAttribute attr = (SingleInstanceThreadFormAttribute)attributes[0];
                        formWindowState = attr.WindowState;
                        isMergeMenu = attr.MergeMainMenu;
                    }
                    if (isMergeMenu)
                        XtraBarUtil.MergeMainMenu(form, myMainBarManager, myMainFormText);
                }
                else
                {
                    XtraBarUtil.AddWindowMenu(form);
                    form.Text += " - " + myMainFormText;
                }
            }
            else
            {
                XtraBarUtil.AddWindowMenu(form);
                form.Text += " - " + myMainFormText;
            }

            form.WindowState = formWindowState;
        }

        /// <summary>
        /// The type array selects the target constructor, so both arrays must stay in the
        /// (DBSetting, string, BarManager) order. The title and bar manager may be null.
        /// </summary>
        private void LaunchAppForm(string className)
        {
            ThreadForm threadForm = new
                ThreadForm(className, new Type[] { myDBSetting.GetType(), typeof(string), typeof(BarManager) },
                new object[] { myDBSetting, myMainFormText, myMainBarManager }, InitForm);
            // The target form is created from its class name with the three arguments and is then
            // set up through InitForm.
            threadForm.Show();
        }

        /// <summary>
        /// Closes this form first, then opens the FormImportMember class from the ImportFromExcel
        /// namespace with the same settings, title and bar manager.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Close();
            LaunchAppForm(typeof(ImportExport.ImportFromExcel.Member.FormImportMember).AssemblyQualifiedName);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The grid allows multi-row selection for range set, check columns store
        /// "T" and "F", and Status, Successed and RowNo are read-only. The grid and form events
        /// used above are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImportMember));
            this.splitContainerControl1 = new SplitContainerControl();
            this.ucClipboardDataEncoding = new UCClipboardDataEncoding();
            this.label6 = new System.Windows.Forms.Label();
            this.xtraTabControl1 = new XtraTabControl();
            this.xtraTabPage1 = new XtraTabPage();
            this.gridControl1 = new GridControl();
            this.gridView1 = new GridView();
            this.colMemberNo = new GridColumn();
            this.colMemberType = new GridColumn();
            this.repositoryItemLookUpEditMemberType = new RepositoryItemLookUpEdit();
            this.colID = new GridColumn();
            this.colName = new GridColumn();
            this.colIndividual = new GridColumn();
            this.repositoryItemCheckEdit1 = new RepositoryItemCheckEdit();
            this.colRace = new GridColumn();
            this.repositoryItemLookUpEditRace = new RepositoryItemLookUpEdit();
            this.colGender = new GridColumn();
            this.repositoryItemLookUpEditGender = new RepositoryItemLookUpEdit();
            this.colDOB = new GridColumn();
            this.colDebtorCode = new GridColumn();
            this.repositoryItemLookUpEditDebtor = new RepositoryItemLookUpEdit();
            this.colCompanyName = new GridColumn();
            this.colDepartment = new GridColumn();
            this.colTitle = new GridColumn();
            this.colAddress1 = new GridColumn();
            this.colAddress2 = new GridColumn();
            this.colAddress3 = new GridColumn();
            this.colAddress4 = new GridColumn();
            this.colPostCode = new GridColumn();
            this.colAreaCode = new GridColumn();
            this.repositoryItemLookUpEditArea = new RepositoryItemLookUpEdit();
            this.colMobilePhone = new GridColumn();
            this.colDirectPhone = new GridColumn();
            this.colDirectFax = new GridColumn();
            this.colEmailAddress = new GridColumn();
            this.colIMAddress = new GridColumn();
            this.colNote = new GridColumn();
            this.colOpeningPoints = new GridColumn();
            this.colRegisterDate = new GridColumn();
            this.colExpiryDate = new GridColumn();
            this.colIsActive = new GridColumn();
            this.colStatus = new GridColumn();
            this.colSuccessed = new GridColumn();
            this.colRowNo = new GridColumn();
            this.xtraTabPage2 = new XtraTabPage();
            this.memoEditCriteria = new MemoEdit();
            this.comboBoxEditDateFormat = new ComboBoxEdit();
            this.simpleButtonRangeSet = new SimpleButton();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.simpleButtonPaste = new SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            this.checkEditAutoArea = new CheckEdit();
            this.checkEditAutoDebtor = new CheckEdit();
            this.simpleButtonImport = new SimpleButton();
            this.label7 = new System.Windows.Forms.Label();
            this.memoEditStatus = new MemoEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.simpleButtonClose = new SimpleButton();
            this.panelHeader1 = new PanelHeader();
            this.barManager1 = new BarManager(this.components);
            this.bar1 = new Bar();
            this.barButtonItem1 = new BarButtonItem();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.barSubItem1 = new BarSubItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditMemberType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditRace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditGender)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDebtor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditArea)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDateFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAutoArea.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAutoDebtor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            resources.ApplyResources(this.splitContainerControl1, "splitContainerControl1");
            this.splitContainerControl1.FixedPanel = SplitFixedPanel.Panel2;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.ucClipboardDataEncoding);
            this.splitContainerControl1.Panel1.Controls.Add(this.label6);
            this.splitContainerControl1.Panel1.Controls.Add(this.xtraTabControl1);
            this.splitContainerControl1.Panel1.Controls.Add(this.comboBoxEditDateFormat);
            this.splitContainerControl1.Panel1.Controls.Add(this.simpleButtonRangeSet);
            this.splitContainerControl1.Panel1.Controls.Add(this.label4);
            this.splitContainerControl1.Panel1.Controls.Add(this.label2);
            this.splitContainerControl1.Panel1.Controls.Add(this.simpleButtonPaste);
            this.splitContainerControl1.Panel1.Controls.Add(this.label1);
            this.splitContainerControl1.Panel1.Controls.Add(this.checkEditAutoArea);
            this.splitContainerControl1.Panel1.Controls.Add(this.checkEditAutoDebtor);
            resources.ApplyResources(this.splitContainerControl1.Panel1, "splitContainerControl1.Panel1");
            this.splitContainerControl1.Panel2.Controls.Add(this.simpleButtonImport);
            this.splitContainerControl1.Panel2.Controls.Add(this.label7);
            this.splitContainerControl1.Panel2.Controls.Add(this.memoEditStatus);
            this.splitContainerControl1.Panel2.Controls.Add(this.label3);
            this.splitContainerControl1.Panel2.Controls.Add(this.simpleButtonClose);
            resources.ApplyResources(this.splitContainerControl1.Panel2, "splitContainerControl1.Panel2");
            this.splitContainerControl1.SplitterPosition = 186;
            // 
            // ucClipboardDataEncoding
            // 
            resources.ApplyResources(this.ucClipboardDataEncoding, "ucClipboardDataEncoding");
            this.ucClipboardDataEncoding.Name = "ucClipboardDataEncoding";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = Color.Green;
            this.label6.Name = "label6";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.TabPages.AddRange(new XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.gridControl1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemLookUpEditArea,
            this.repositoryItemLookUpEditMemberType,
            this.repositoryItemLookUpEditRace,
            this.repositoryItemLookUpEditDebtor,
            this.repositoryItemLookUpEditGender});
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new GridColumn[] {
            this.colMemberNo,
            this.colMemberType,
            this.colID,
            this.colName,
            this.colIndividual,
            this.colRace,
            this.colGender,
            this.colDOB,
            this.colDebtorCode,
            this.colCompanyName,
            this.colDepartment,
            this.colTitle,
            this.colAddress1,
            this.colAddress2,
            this.colAddress3,
            this.colAddress4,
            this.colPostCode,
            this.colAreaCode,
            this.colMobilePhone,
            this.colDirectPhone,
            this.colDirectFax,
            this.colEmailAddress,
            this.colIMAddress,
            this.colNote,
            this.colOpeningPoints,
            this.colRegisterDate,
            this.colExpiryDate,
            this.colIsActive,
            this.colStatus,
            this.colSuccessed,
            this.colRowNo});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.CustomDrawCell += new RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
            this.gridView1.RowCellStyle += new RowCellStyleEventHandler(this.gridView1_RowCellStyle);
            this.gridView1.CellValueChanged += new CellValueChangedEventHandler(this.gridView1_CellValueChanged);
            // 
            // colMemberNo
            // 
            resources.ApplyResources(this.colMemberNo, "colMemberNo");
            this.colMemberNo.FieldName = "MemberNo";
            this.colMemberNo.Name = "colMemberNo";
            // 
            // colMemberType
            // 
            resources.ApplyResources(this.colMemberType, "colMemberType");
            this.colMemberType.ColumnEdit = this.repositoryItemLookUpEditMemberType;
            this.colMemberType.FieldName = "MemberType";
            this.colMemberType.Name = "colMemberType";
            // 
            // repositoryItemLookUpEditMemberType
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditMemberType, "repositoryItemLookUpEditMemberType");
            this.repositoryItemLookUpEditMemberType.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditMemberType.Buttons"))))});
            this.repositoryItemLookUpEditMemberType.Name = "repositoryItemLookUpEditMemberType";
            // 
            // colID
            // 
            resources.ApplyResources(this.colID, "colID");
            this.colID.FieldName = "ID";
            this.colID.Name = "colID";
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            // 
            // colIndividual
            // 
            resources.ApplyResources(this.colIndividual, "colIndividual");
            this.colIndividual.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colIndividual.FieldName = "Individual";
            this.colIndividual.Name = "colIndividual";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // colRace
            // 
            resources.ApplyResources(this.colRace, "colRace");
            this.colRace.ColumnEdit = this.repositoryItemLookUpEditRace;
            this.colRace.FieldName = "Race";
            this.colRace.Name = "colRace";
            // 
            // repositoryItemLookUpEditRace
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditRace, "repositoryItemLookUpEditRace");
            this.repositoryItemLookUpEditRace.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditRace.Buttons"))))});
            this.repositoryItemLookUpEditRace.Name = "repositoryItemLookUpEditRace";
            // 
            // colGender
            // 
            resources.ApplyResources(this.colGender, "colGender");
            this.colGender.ColumnEdit = this.repositoryItemLookUpEditGender;
            this.colGender.FieldName = "Gender";
            this.colGender.Name = "colGender";
            // 
            // repositoryItemLookUpEditGender
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditGender, "repositoryItemLookUpEditGender");
            this.repositoryItemLookUpEditGender.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditGender.Buttons"))))});
            this.repositoryItemLookUpEditGender.DisplayMember = "GenderText";
            this.repositoryItemLookUpEditGender.Name = "repositoryItemLookUpEditGender";
            this.repositoryItemLookUpEditGender.ValueMember = "GenderValue";
            // 
            // colDOB
            // 
            resources.ApplyResources(this.colDOB, "colDOB");
            this.colDOB.FieldName = "DOB";
            this.colDOB.Name = "colDOB";
            // 
            // colDebtorCode
            // 
            resources.ApplyResources(this.colDebtorCode, "colDebtorCode");
            this.colDebtorCode.ColumnEdit = this.repositoryItemLookUpEditDebtor;
            this.colDebtorCode.FieldName = "DebtorCode";
            this.colDebtorCode.Name = "colDebtorCode";
            // 
            // repositoryItemLookUpEditDebtor
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditDebtor, "repositoryItemLookUpEditDebtor");
            this.repositoryItemLookUpEditDebtor.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditDebtor.Buttons"))))});
            this.repositoryItemLookUpEditDebtor.Name = "repositoryItemLookUpEditDebtor";
            // 
            // colCompanyName
            // 
            resources.ApplyResources(this.colCompanyName, "colCompanyName");
            this.colCompanyName.FieldName = "CompanyName";
            this.colCompanyName.Name = "colCompanyName";
            // 
            // colDepartment
            // 
            resources.ApplyResources(this.colDepartment, "colDepartment");
            this.colDepartment.FieldName = "Department";
            this.colDepartment.Name = "colDepartment";
            // 
            // colTitle
            // 
            resources.ApplyResources(this.colTitle, "colTitle");
            this.colTitle.FieldName = "Title";
            this.colTitle.Name = "colTitle";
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
            // colPostCode
            // 
            resources.ApplyResources(this.colPostCode, "colPostCode");
            this.colPostCode.FieldName = "PostCode";
            this.colPostCode.Name = "colPostCode";
            // 
            // colAreaCode
            // 
            resources.ApplyResources(this.colAreaCode, "colAreaCode");
            this.colAreaCode.ColumnEdit = this.repositoryItemLookUpEditArea;
            this.colAreaCode.FieldName = "AreaCode";
            this.colAreaCode.Name = "colAreaCode";
            // 
            // repositoryItemLookUpEditArea
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditArea, "repositoryItemLookUpEditArea");
            this.repositoryItemLookUpEditArea.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditArea.Buttons"))))});
            this.repositoryItemLookUpEditArea.Name = "repositoryItemLookUpEditArea";
            // 
            // colMobilePhone
            // 
            resources.ApplyResources(this.colMobilePhone, "colMobilePhone");
            this.colMobilePhone.FieldName = "MobilePhone";
            this.colMobilePhone.Name = "colMobilePhone";
            // 
            // colDirectPhone
            // 
            resources.ApplyResources(this.colDirectPhone, "colDirectPhone");
            this.colDirectPhone.FieldName = "DirectPhone";
            this.colDirectPhone.Name = "colDirectPhone";
            // 
            // colDirectFax
            // 
            resources.ApplyResources(this.colDirectFax, "colDirectFax");
            this.colDirectFax.FieldName = "DirectFax";
            this.colDirectFax.Name = "colDirectFax";
            // 
            // colEmailAddress
            // 
            resources.ApplyResources(this.colEmailAddress, "colEmailAddress");
            this.colEmailAddress.FieldName = "EmailAddress";
            this.colEmailAddress.Name = "colEmailAddress";
            // 
            // colIMAddress
            // 
            resources.ApplyResources(this.colIMAddress, "colIMAddress");
            this.colIMAddress.FieldName = "IMAddress";
            this.colIMAddress.Name = "colIMAddress";
            // 
            // colNote
            // 
            resources.ApplyResources(this.colNote, "colNote");
            this.colNote.FieldName = "Note";
            this.colNote.Name = "colNote";
            // 
            // colOpeningPoints
            // 
            resources.ApplyResources(this.colOpeningPoints, "colOpeningPoints");
            this.colOpeningPoints.FieldName = "OpeningPoints";
            this.colOpeningPoints.Name = "colOpeningPoints";
            // 
            // colRegisterDate
            // 
            resources.ApplyResources(this.colRegisterDate, "colRegisterDate");
            this.colRegisterDate.FieldName = "RegisterDate";
            this.colRegisterDate.Name = "colRegisterDate";
            // 
            // colExpiryDate
            // 
            resources.ApplyResources(this.colExpiryDate, "colExpiryDate");
            this.colExpiryDate.FieldName = "ExpiryDate";
            this.colExpiryDate.Name = "colExpiryDate";
            // 
            // colIsActive
            // 
            resources.ApplyResources(this.colIsActive, "colIsActive");
            this.colIsActive.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colIsActive.FieldName = "IsActive";
            this.colIsActive.Name = "colIsActive";
            // 
            // colStatus
            // 
            resources.ApplyResources(this.colStatus, "colStatus");
            this.colStatus.FieldName = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.OptionsColumn.AllowEdit = false;
            // 
            // colSuccessed
            // 
            resources.ApplyResources(this.colSuccessed, "colSuccessed");
            this.colSuccessed.FieldName = "Successed";
            this.colSuccessed.Name = "colSuccessed";
            this.colSuccessed.OptionsColumn.AllowEdit = false;
            // 
            // colRowNo
            // 
            resources.ApplyResources(this.colRowNo, "colRowNo");
            this.colRowNo.FieldName = "RowNo";
            this.colRowNo.Name = "colRowNo";
            this.colRowNo.OptionsColumn.AllowEdit = false;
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
            this.memoEditCriteria.Properties.ReadOnly = true;
            this.memoEditCriteria.UseOptimizedRendering = true;
            // 
            // comboBoxEditDateFormat
            // 
            resources.ApplyResources(this.comboBoxEditDateFormat, "comboBoxEditDateFormat");
            this.comboBoxEditDateFormat.Name = "comboBoxEditDateFormat";
            this.comboBoxEditDateFormat.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEditDateFormat.Properties.Buttons"))))});
            this.comboBoxEditDateFormat.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditDateFormat.Properties.Items"),
            resources.GetString("comboBoxEditDateFormat.Properties.Items1"),
            resources.GetString("comboBoxEditDateFormat.Properties.Items2"),
            resources.GetString("comboBoxEditDateFormat.Properties.Items3"),
            resources.GetString("comboBoxEditDateFormat.Properties.Items4"),
            resources.GetString("comboBoxEditDateFormat.Properties.Items5")});
            this.comboBoxEditDateFormat.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            // 
            // simpleButtonRangeSet
            // 
            resources.ApplyResources(this.simpleButtonRangeSet, "simpleButtonRangeSet");
            this.simpleButtonRangeSet.Name = "simpleButtonRangeSet";
            this.simpleButtonRangeSet.Click += new System.EventHandler(this.simpleButtonRangeSet_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = Color.Transparent;
            this.label4.ForeColor = Color.Green;
            this.label4.Name = "label4";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = Color.Transparent;
            this.label2.ForeColor = Color.Green;
            this.label2.Name = "label2";
            // 
            // simpleButtonPaste
            // 
            resources.ApplyResources(this.simpleButtonPaste, "simpleButtonPaste");
            this.simpleButtonPaste.Name = "simpleButtonPaste";
            this.simpleButtonPaste.Click += new System.EventHandler(this.simpleButtonPaste_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = Color.Transparent;
            this.label1.ForeColor = Color.Green;
            this.label1.Name = "label1";
            // 
            // checkEditAutoArea
            // 
            resources.ApplyResources(this.checkEditAutoArea, "checkEditAutoArea");
            this.checkEditAutoArea.Name = "checkEditAutoArea";
            this.checkEditAutoArea.Properties.Caption = resources.GetString("checkEditAutoArea.Properties.Caption");
            // 
            // checkEditAutoDebtor
            // 
            resources.ApplyResources(this.checkEditAutoDebtor, "checkEditAutoDebtor");
            this.checkEditAutoDebtor.Name = "checkEditAutoDebtor";
            this.checkEditAutoDebtor.Properties.Caption = resources.GetString("checkEditAutoDebtor.Properties.Caption");
            // 
            // simpleButtonImport
            // 
            resources.ApplyResources(this.simpleButtonImport, "simpleButtonImport");
            this.simpleButtonImport.Name = "simpleButtonImport";
            this.simpleButtonImport.Click += new System.EventHandler(this.simpleButtonImport_Click);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.BackColor = Color.Transparent;
            this.label7.ForeColor = Color.Green;
            this.label7.Name = "label7";
            // 
            // memoEditStatus
            // 
            resources.ApplyResources(this.memoEditStatus, "memoEditStatus");
            this.memoEditStatus.Name = "memoEditStatus";
            this.memoEditStatus.Properties.ReadOnly = true;
            this.memoEditStatus.UseOptimizedRendering = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // simpleButtonClose
            // 
            resources.ApplyResources(this.simpleButtonClose, "simpleButtonClose");
            this.simpleButtonClose.DialogResult = DialogResult.Cancel;
            this.simpleButtonClose.Name = "simpleButtonClose";
            this.simpleButtonClose.Click += new System.EventHandler(this.simpleButtonClose_Click);
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = HelpNavigator.AssociateIndex;
            this.panelHeader1.Name = "panelHeader1";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new BarItem[] {
            this.barButtonItem1,
            this.barSubItem1});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 10;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.barButtonItem1, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 8;
            this.barButtonItem1.MergeOrder = 1;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new ItemClickEventHandler(this.barButtonItem1_ItemClick);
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
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 9;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // FormImportMember
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.CancelButton = this.simpleButtonClose;
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FormImportMember";
            this.Activated += new System.EventHandler(this.FormImportMember_Activated);
            this.Deactivate += new System.EventHandler(this.FormImportMember_Deactivate);
            this.Load += new System.EventHandler(this.FormImportMember_Load);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditMemberType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditRace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditGender)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDebtor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditArea)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDateFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAutoArea.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAutoDebtor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }
      
    }

}
