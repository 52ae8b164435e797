/*
 * A dialog that changes one serial number of one item to a new value. On load it may switch to a
 * remote sync database picked by the user, then builds the item lookup and an in-memory grid
 * table. Inquiry finds the item's matching serial numbers, settles on one (directly or through a
 * picker dialog) and shows it in a single grid row where the user types the new number. Change
 * validates that number and, inside one transaction, rewrites the item, detail, transaction and
 * list records. The fields serialNo, itemCode and newSerialNo carry state from the last Inquiry
 * into Change.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.Common;
using System.Reflection;
using System.Globalization;

namespace CYDETOR.TelroNex.Tools.ChangeCode
{
    [SingleInstanceThreadForm]
    public class FormChangeSerialNumber : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_ItemCode;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnChange;
        private DevExpress.XtraEditors.SimpleButton sbtnClear;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.TextEdit textEditSerialNo;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrentSerialNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colNewSerialNo;
        private DevExpress.XtraGrid.GridControl gridControlSerialNumber;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewSerialNumber;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// Set by Inquiry; Change uses these values, not whatever the lookup and text box hold at
        /// the time Change is clicked.
        /// </summary>
        private string serialNo = "";
        private string itemCode = "";
        private string newSerialNo = "";
 
        /// <summary>
        /// Starts as the local database; SetupRemoteChangeCode may replace it with a remote one,
        /// and every later query on the form uses the replacement.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Always bound to myDBSetting; the two are replaced together so lookups and saves hit the
        /// same database.
        /// </summary>
        private ChangeSerialNumberCommand myChangeSNCommand;
        /// <summary>
        /// Grid source with Description, SerialNo and NewSerialNo columns; Inquiry clears it before
        /// adding, so it holds at most one row.
        /// </summary>
        private DataTable myInfoTable;

        /// <summary>
        /// Overwritten through the out parameters of entity.Save in Change, then passed to
        /// SaveSerialNumberList.
        /// </summary>
        ArrayList dtlKeyList = new ArrayList();
        ArrayList tableList = new ArrayList();        
        

        public FormChangeSerialNumber(DBSetting dbSetting)
        {
            InitializeComponent();
            this.AfterInitializeComponent();
            this.gridControlSerialNumber.ForceInitialize();
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            // Created against the local database first so the sync check below can run before
            // Load.
            this.myChangeSNCommand = ChangeSerialNumberCommand.Create(dbSetting);
            this.myDBSetting = dbSetting;

            // The merge/swap note is added to the header hint only when sync is enabled on the
            // local database.
            if (this.myChangeSNCommand.IsPosSyncEnable())
            {
                this.panelHeader1.HintCtrl.Hint += Localizer.GetString(ToolsStringId.Message_SerialNumberMergeSwapNote);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChangeSerialNumber));
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnChange = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClear = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textEditSerialNo = new DevExpress.XtraEditors.TextEdit();
            this.lookUpEdit_ItemCode = new DevExpress.XtraEditors.LookUpEdit();
            this.gridControlSerialNumber = new DevExpress.XtraGrid.GridControl();
            this.gridViewSerialNumber = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrentSerialNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNewSerialNo = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSerialNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_ItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSerialNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSerialNumber)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.sbtnCancel);
            this.panelControl1.Controls.Add(this.sbtnChange);
            this.panelControl1.Controls.Add(this.sbtnClear);
            this.panelControl1.Controls.Add(this.sbtnInquiry);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.textEditSerialNo);
            this.panelControl1.Controls.Add(this.lookUpEdit_ItemCode);
            this.panelControl1.Controls.Add(this.gridControlSerialNumber);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // sbtnCancel
            // 
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.Name = "sbtnCancel";
            // 
            // sbtnChange
            // 
            resources.ApplyResources(this.sbtnChange, "sbtnChange");
            this.sbtnChange.Name = "sbtnChange";
            this.sbtnChange.Click += new System.EventHandler(this.sbtnChange_Click);
            // 
            // sbtnClear
            // 
            resources.ApplyResources(this.sbtnClear, "sbtnClear");
            this.sbtnClear.Name = "sbtnClear";
            this.sbtnClear.Click += new System.EventHandler(this.sbtnClear_Click);
            // 
            // sbtnInquiry
            // 
            resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
            this.sbtnInquiry.Name = "sbtnInquiry";
            this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textEditSerialNo
            // 
            resources.ApplyResources(this.textEditSerialNo, "textEditSerialNo");
            this.textEditSerialNo.Name = "textEditSerialNo";
            // 
            // lookUpEdit_ItemCode
            // 
            resources.ApplyResources(this.lookUpEdit_ItemCode, "lookUpEdit_ItemCode");
            this.lookUpEdit_ItemCode.Name = "lookUpEdit_ItemCode";
            this.lookUpEdit_ItemCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit_ItemCode.Properties.Buttons"))))});
            // 
            // gridControlSerialNumber
            // 
            resources.ApplyResources(this.gridControlSerialNumber, "gridControlSerialNumber");
            this.gridControlSerialNumber.MainView = this.gridViewSerialNumber;
            this.gridControlSerialNumber.Name = "gridControlSerialNumber";
            this.gridControlSerialNumber.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSerialNumber});
            // 
            // gridViewSerialNumber
            // 
            this.gridViewSerialNumber.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDescription,
            this.colCurrentSerialNo,
            this.colNewSerialNo});
            this.gridViewSerialNumber.GridControl = this.gridControlSerialNumber;
            this.gridViewSerialNumber.Name = "gridViewSerialNumber";
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            // 
            // colCurrentSerialNo
            // 
            resources.ApplyResources(this.colCurrentSerialNo, "colCurrentSerialNo");
            this.colCurrentSerialNo.FieldName = "SerialNo";
            this.colCurrentSerialNo.Name = "colCurrentSerialNo";
            this.colCurrentSerialNo.OptionsColumn.AllowEdit = false;
            // 
            // colNewSerialNo
            // 
            resources.ApplyResources(this.colNewSerialNo, "colNewSerialNo");
            this.colNewSerialNo.FieldName = "NewSerialNo";
            this.colNewSerialNo.Name = "colNewSerialNo";
            // 
            // FormChangeSerialNumber
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelHeader1);
            this.KeyPreview = true;
            this.Name = "FormChangeSerialNumber";
            this.Activated += new System.EventHandler(this.FormSerialNumberTransaction_Activated);
            this.Load += new System.EventHandler(this.FormChangeSerialNumber_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormSerialNumberTransaction_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSerialNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_ItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSerialNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSerialNumber)).EndInit();
            this.ResumeLayout(false);
        }

        private void FormChangeSerialNumber_Load(object sender, EventArgs e)
        {
            // Runs first so the lookup, the schema read in InitializeTable and the activity log
            // all use the database chosen here.
            this.SetupRemoteChangeCode();

            LookupEditBuilderEx lookupEditBuilder = SerialNumberItemLookupEditBuilder.Create();
            lookupEditBuilder.BuildLookupEdit(lookUpEdit_ItemCode.Properties, this.myDBSetting);
            this.InitializeTable();

            Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(ChangeSerialNumberString.OpenedChangeSerialNumber,
                    UserAuthentication.GetOrCreate(this.myDBSetting).LoginUserID), "");
        }

        private void FormSerialNumberTransaction_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set, so F9 reaches the form from any child control; it is ignored
            // while the Inquiry button is disabled.
            if (e.KeyCode == Keys.F9 && this.sbtnInquiry.Enabled)
            {
                this.sbtnInquiry.PerformClick();
            }
        }

        private void FormSerialNumberTransaction_Activated(object sender, EventArgs e)
        {
            this.lookUpEdit_ItemCode.Focus();
        }

        #region button Event

        private void sbtnInquiry_Click(object sender, EventArgs eventArgs)
        {
            bool confirm = false;

            // Clearing first keeps the table at one row at most, so Change always reads the
            // current inquiry.
            if (this.myInfoTable.Rows.Count > 0)
            {
                this.myInfoTable.Rows.Clear();
            }

            // An item is required; a blank serial box is passed as an empty string and the command
            // decides what that matches.
            if (this.lookUpEdit_ItemCode.EditValue != null)
            {
                itemCode = this.lookUpEdit_ItemCode.EditValue.ToString();
                if (this.textEditSerialNo.EditValue == null)
                {
                    serialNo = "";
                }
                else
                {
                    serialNo = this.textEditSerialNo.EditValue.ToString();
                }
                // The command stores its result in ChangeSerialNumberTable, which is read below.
                myChangeSNCommand.GetSerialNumberTable(serialNo, itemCode);
            }
            else
            {
                AppMessage.ShowErrorMessage("");
                return;
            }

            // The row is built before the match is known and is added only when confirm becomes
            // true.
            DataRow drNewRow = myInfoTable.NewRow();
            if (myChangeSNCommand.ChangeSerialNumberTable.Rows.Count > 0)
            {
                // With exactly one match the full serial is written back to the text box,
                // replacing any partial text the user typed.
                if (myChangeSNCommand.ChangeSerialNumberTable.Rows.Count == 1)
                {
                    this.textEditSerialNo.EditValue = myChangeSNCommand.ChangeSerialNumberTable.Rows[0]["SerialNumber"];
                    drNewRow["SerialNo"] = myChangeSNCommand.ChangeSerialNumberTable.Rows[0]["SerialNumber"];
                    confirm = true;
                }
                else
                {
                    // With several matches the user picks one; cancelling leaves confirm false and
                    // the row is never added.
                    using (CYDETOR.TelroNex.SerialNumber2.FormSerialNumber formSN = new CYDETOR.TelroNex.SerialNumber2.FormSerialNumber(this.myDBSetting, myChangeSNCommand.ChangeSerialNumberTable))
                    {
                        if (formSN.ShowDialog() == DialogResult.OK)
                        {
                            this.textEditSerialNo.EditValue = formSN.SerialNumber; ;
                            drNewRow["SerialNo"] = formSN.SerialNumber;
                            confirm = true;
                        }
                    }
                }

                // If the picker was cancelled, the cell is DBNull and ToString gives "", so
                // serialNo becomes empty and Change finds no row to work on.
                serialNo = drNewRow["SerialNo"].ToString();

                if (confirm) myInfoTable.Rows.Add(drNewRow);

                // Focuses the last grid row, the one just added, so the user can type into its
                // NewSerialNo cell.
                this.gridViewSerialNumber.FocusedRowHandle = this.gridViewSerialNumber.RowCount - 1;
                this.gridControlSerialNumber.Focus();
            }
            else
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(SerialNumber2StringId.ErrorMessage_SerialNumberNotExist));
            }
        }


        private void sbtnClear_Click(object sender, EventArgs e)
        {
            // Only the serial box and grid are reset; the selected item stays.
            this.lookUpEdit_ItemCode.Focus();
            this.textEditSerialNo.EditValue = "";
            this.textEditSerialNo.Focus();

            myInfoTable.Rows.Clear();
        }

        
        private void sbtnChange_Click(object sender, EventArgs e)
        {
            string prefix ="";
            string postfix = "";
            long numericPart = 0;
            
            try
            {
                // Without an inquiry row there is no old serial to replace.
                if (myInfoTable.Rows.Count == 0)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ChangeSerialNumberString.ErrorNoSerialNumberToChange));
                    return;
                }

                // Only the first row is read; an untouched NewSerialNo cell is DBNull and yields
                // "".
                newSerialNo = myInfoTable.Rows[0]["NewSerialNo"].ToString();

                //检查新码是否已存在于数据库
                if (myChangeSNCommand.CheckSerialNumberIfExist(newSerialNo, itemCode))
                {
                    throw new SNAlreadyExistException(newSerialNo);
                }

                //检查新码号码的后缀部分是否正确
                SerialNumberHelper.GetPrefixNumberPostfix(newSerialNo, out prefix, out postfix, out numericPart);
                if (numericPart == -1)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ChangeSerialNumberString.ErrorInvalidSuffixInSerialNumber,newSerialNo));
                    return;
                }

                // All writes go through the transactional setting and a new command bound to it,
                // not through myChangeSNCommand. If an exception leaves this block, Commit is
                // skipped.
                using (DBSetting dbSetting = this.myDBSetting.StartTransaction())
                {
                    ChangeSerialNumberCommand cmd = ChangeSerialNumberCommand.Create(dbSetting);
                    // The item's transaction data is loaded before any update below, so the entity
                    // works from the records as they stood before the change.
                    SerialNumberTransEntity entity = new SerialNumberTransEntity(cmd, cmd.LoadSerialNumberTransData(itemCode));
                    //修改数据
                    bool itemSaved = cmd.SaveItemSerialNumber(this.serialNo, this.newSerialNo, this.itemCode);
                    bool itemDetailSaved = cmd.SaveItemSerialNumberDtl(this.serialNo, this.newSerialNo, this.itemCode);
                    // entity.Save fills dtlKeyList and tableList, which SaveSerialNumberList
                    // consumes, so it must run before SaveSerialNumberList.
                    bool transactionsSaved = entity.Save(this.serialNo, this.newSerialNo, out this.dtlKeyList, out this.tableList);
                    bool listSaved = cmd.SaveSerialNumberList(this.tableList, this.dtlKeyList, this.serialNo, this.newSerialNo);

                    // The success message, audit trail and activity log are written only when all
                    // four saves report true.
                    if (itemSaved && itemDetailSaved && transactionsSaved && listSaved)
                    {
                        AppMessage.ShowMessage(Localizer.GetString(ChangeSerialNumberString.SaveCompleteMessage, this.newSerialNo));

                        // The log rows are written through the transaction setting, while the
                        // login user ID is read from myDBSetting.
                        AuditTrail.Log(dbSetting, "", 0, AuditTrail.EventType.ChangeSerialNo,
                            Localizer.GetString(ChangeSerialNumberString.ChangedSerialNumber, UserAuthentication.GetOrCreate(this.myDBSetting).LoginUserID, this.serialNo, this.newSerialNo),
                            Localizer.GetString(ChangeSerialNumberString.ChangeSerialNoAuditTrailMsg, this.itemCode, this.serialNo, this.newSerialNo));
                        Activity.Log(dbSetting, "", 0, 0,
                            Localizer.GetString(ChangeSerialNumberString.ChangedSerialNumber, UserAuthentication.GetOrCreate(this.myDBSetting).LoginUserID, this.serialNo, this.newSerialNo), "");
                    }
                    dbSetting.Commit();
                }
            }
            catch (AppException e3)
            {
                // Only AppException is caught and shown; other exceptions leave the handler.
                AppMessage.ShowErrorMessage(e3.Message);
                return;
            }


        }

        #endregion
        
        private void myInfoTable_ColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
        {
            // The column name is compared case-insensitively. Setting SerialNo on the row in
            // Inquiry is what fills Description.
            if (string.Compare(e.Column.ColumnName, "SerialNo", true) == 0)
            {
                DataTable itemDescTable = myChangeSNCommand.GetItemDescTable(this.lookUpEdit_ItemCode.EditValue.ToString());
                // Rows.Find needs a primary key, so ItemCode is made the key when the returned
                // table has none.
                if (itemDescTable.PrimaryKey.Length == 0)
                {
                    itemDescTable.PrimaryKey = new DataColumn[] { itemDescTable.Columns["ItemCode"] };
                }

                // The key comes from the lookup's current value, not from the itemCode field, so
                // it follows the item shown on screen.
                DataRow dr = itemDescTable.Rows.Find(this.lookUpEdit_ItemCode.EditValue.ToString());
                if (dr != null)
                {
                    e.Row["Description"] = dr["Description"];
                }
            }
        }

        
        //重设表格
        private void InitializeTable()
        {
            // Rebuilt on each call; the ColumnChanged handler is attached before the table is
            // bound to the grid.
            this.myInfoTable = new DataTable();
            this.myInfoTable.Columns.Add("Description", typeof(string));
            this.myInfoTable.Columns.Add("SerialNo", typeof(string));
            DataColumn createNewSerialNo = new DataColumn("NewSerialNo", typeof(string));

            DataTable serialnumberschema = myDBSetting.GetSchema("SELECT SerialNumber FROM ItemSerialNo");
            // NewSerialNo takes its MaxLength from ItemSerialNo.SerialNumber, so the grid refuses
            // input longer than the database column.
            createNewSerialNo.MaxLength = serialnumberschema.Columns[0].MaxLength;
            this.myInfoTable.Columns.Add(createNewSerialNo);
            this.myInfoTable.ColumnChanged += new DataColumnChangeEventHandler(myInfoTable_ColumnChanged);
            this.gridControlSerialNumber.DataSource = myInfoTable;
        }

        protected void SetupRemoteChangeCode()
        {
            // Each of these three early returns keeps the local database.
            if (!ChangeCode.IsPosSyncInstalled())
            {
                return;
            }

            if (!this.myChangeSNCommand.IsPosSyncEnable())
            {
                return;
            }

            DataTable dtSync = this.myChangeSNCommand.GetSyncTable();
            if (dtSync == null || dtSync.Rows.Count == 0)
            {
                return;
            }

            // Cancelling profile selection closes the whole form instead of falling back to the
            // local database.
            SyncProfile syncProfile = GetSyncProfile(dtSync);
            if (syncProfile == null)
            {
                base.Close();
                return;
            }


            DBSetting syncDBSetting = GetDBSetting(syncProfile);
            // If the profile points back at the same database, nothing is switched.
            if (IsSameDB(myDBSetting, syncDBSetting))
            {
                return;
            }

            myDBSetting = syncDBSetting;
            this.myChangeSNCommand = ChangeSerialNumberCommand.Create(syncDBSetting);

            // The title gains the terminal, server and database names so the user can see which
            // database is being edited.
            this.Text = Localizer.GetString(ChangeCodeBaseStringId.Remote, Text, syncProfile.Terminal, syncDBSetting.ServerName, syncDBSetting.DBName);
        }

        /// <summary>
        /// Returns the selected profile only on OK; any other result gives null.
        /// </summary>
        private SyncProfile GetSyncProfile(DataTable syncTable)
        {
            using (FormSyncProfileSelection form = new FormSyncProfileSelection(syncTable))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    return form.SelectedSyncProfile;
                }

                return null;
            }
        }

        /// <summary>
        /// Database names are compared case-insensitively with the invariant culture, then the
        /// RegID 65001 registry value of each side must match as strings. Both values null counts
        /// as different. For example, names "Shop" and "SHOP" with values "A" and "A" give true,
        /// and with "A" and "B" give false.
        /// </summary>
        private bool IsSameDB(DBSetting systemDBSetting, DBSetting syncDBSetting)
        {
            if (string.Compare(systemDBSetting.DBName, syncDBSetting.DBName, true, CultureInfo.InvariantCulture) != 0)
            {
                return false;
            }

            object systemRegValue = systemDBSetting.ExecuteScalar(@"SELECT RegValue FROM Registry WHERE RegID = 65001");
            object syncRegValue = null;
            try
            {
                syncRegValue = syncDBSetting.ExecuteScalar(@"SELECT RegValue FROM Registry WHERE RegID = 65001");
            }
            catch (CriticalSqlException ex)
            {
                // When the remote side cannot be queried, true is returned, so the caller keeps
                // the local database.
                AppMessage.ShowWarningMessage(this, Localizer.GetString(ChangeCodeBaseStringId.WarningMessage_UnableConnectToHQ, ex.Message));
                //cannot load hq doc no format, so that do not check
                return true;
            }

            if (syncRegValue == null && systemRegValue == null)
            {
                return false;
            }

            if (syncRegValue == null || systemRegValue == null || !syncRegValue.ToString().Equals(systemRegValue.ToString()))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Loads the sync assembly from its install path and calls its static GetDBSetting by
        /// reflection. The server, user, default-password flag, encrypted password and database
        /// name are passed in that order.
        /// </summary>
        private static DBSetting GetDBSetting(SyncProfile syncProfile)
        {
            Assembly dbSyncAssembly = Assembly.LoadFrom(ChangeCode.GetPosSyncPath());

            return (DBSetting)dbSyncAssembly.GetType("CYDETOR.TelroNex.ImportExport.DBSync.RemotingUtils").InvokeMember("GetDBSetting",
                BindingFlags.InvokeMethod, null, null,
                new object[]{syncProfile.ServerName,
                                    syncProfile.LoginUser,
                                    syncProfile.UseDefaultPwd,
                                    syncProfile.LoginEncryptPassword,
                                    syncProfile.DBName});
        }
    }
}
