/*
 * A dialog that lets the user pick an item, edit the conversion rates of its units of measure and
 * mark one of them as base, then save through the local command or through a remote service. On
 * load it checks whether POS sync is set up. If the user picks a sync profile whose database
 * differs from the current one, the form switches to remote mode: later reads and saves go through
 * SwapUOMRateServiceHelper, using connection fields from the SyncDTL row. Picking an item fills
 * myChangeTable, which the grid binds to and which Save validates and submits. Clear and a
 * successful save reset the screen.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using System.Reflection;
using CYDETOR.TelroNex.ImportExport.DBSync;

namespace CYDETOR.TelroNex.Tools.ChangeCode
{
    [SingleInstanceThreadForm]
    public partial class FormSwapUOMRate : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Starts as the caller's setting. In remote mode SetupRemoteChangeCode replaces it with
        /// the sync target's setting, so the item lookup built afterwards in Load reads from that
        /// database.
        /// </summary>
        private DBSetting myDBSetting = null;
        private ItemLookupEditBuilderForMultiUOM myItemLookupEditBuilder = null;
        /// <summary>
        /// Created once in the constructor from the original setting and not rebuilt when remote
        /// mode swaps myDBSetting.
        /// </summary>
        private ChangeItemUOMRateCommand myCommand = null;


        //For Remote ChangeCode
        private bool isRemoteCall = false;
        /// <summary>
        /// SyncDTL rows for the chosen profile with IsHQ = 'T'; only the first row is read for the
        /// remote connection fields.
        /// </summary>
        private DataTable mySyncDtlTable = null;
        /// <summary>
        /// Set on each non-empty lookup selection and passed to both the table load and the save.
        /// </summary>
        private string itemCode = "";
        private string ServerName = "";
        private string LoginUser = "";
        private string LoginEncryptPassword = "";
        private string DBName = "";
        private bool UseDefaultPwd = false;
        /// <summary>
        /// Holds the UOM rows of the current item and is the grid's data source. It is replaced on
        /// each item selection, so edits made to a previously selected item are dropped.
        /// </summary>
        private DataTable myChangeTable = new DataTable();
        private int myServerPort = 19319;
        private string myRemoteHost = "";
            

        /// <summary>
        /// myCommand must be created here, because SetupRemoteChangeCode, run from Load, throws
        /// when it is null.
        /// </summary>
        public FormSwapUOMRate(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.Icon = CYDETOR.TelroNex.Application.Icon;
            myDBSetting = dbSetting;
            myCommand = ChangeItemUOMRateCommand.Create(myDBSetting);

            InitControls();
            ClearScreen();
        }

        private void InitControls()
        {
            // Registers OldRate and NewRate, the field names of the two rate columns, as Quantity
            // fields before the helper initializes the form's controls.
            TelroNex.XtraUtils.FormControlUtil myFormControlUtils = new FormControlUtil(myDBSetting);
            myFormControlUtils.AddField("OldRate", "Quantity");
            myFormControlUtils.AddField("NewRate", "Quantity");
            myFormControlUtils.InitControls(this);
        }

        private void ClearScreen()
        {
            // Setting EditValue to "" raises EditValueChanged, which ignores empty values, so
            // clearing does not reload a table. Save stays disabled until an item with more than
            // one UOM is loaded.
            gridControl1.DataSource = null;
            lookUpEdit_ItemCode.Focus();
            lookUpEdit_ItemCode.EditValue = "";
            sBtnSave.Enabled = false;
        }

        private void sBtnSave_Click(object sender, EventArgs e)
        {
            // GetChanges(Modified) returns null when no row was edited, which stops the save
            // before any counting.
            if (myChangeTable.GetChanges(DataRowState.Modified) == null)
            {
                AppMessage.ShowWarningMessage(Localizer.GetString(ChangeItemUOMRateString.ErrorNoChangesMade));
                return;
            }

            // For example, three rows with one IsBaseUOM ticked and one NewRate edited give
            // basUOMCnt 1 and unchangeCnt 2, which passes both checks below. Two ticked rows stop
            // with the more-than-one warning.
            int basUOMCnt = 0;
            int unchangeCnt = 0;

            foreach (DataRow dr in myChangeTable.Rows)
            {
                if (CYDETOR.Data.Convert.TextToBoolean(dr["IsBaseUOM"]) == true)
                    ++basUOMCnt;

                if (CYDETOR.Data.Convert.ToDecimal(dr["OldRate"]) == CYDETOR.Data.Convert.ToDecimal(dr["NewRate"]))
                    ++unchangeCnt;
            }

            if (basUOMCnt != 1)
            {
                if (basUOMCnt == 0)
                {
                    AppMessage.ShowWarningMessage(Localizer.GetString(ChangeItemUOMRateString.ErrorNoBaseUOMSelected));
                    return;
                }
                else
                {
                    AppMessage.ShowWarningMessage(Localizer.GetString(ChangeItemUOMRateString.ErrorMoreThanOneBaseUOM));
                    return;
                }
            }

            // A row can be marked modified while NewRate still equals OldRate, for example after
            // retyping the same value or after only moving the base flag. Such a save is rejected
            // here.
            if (unchangeCnt == myChangeTable.Rows.Count)
            {
                AppMessage.ShowWarningMessage(Localizer.GetString(ChangeItemUOMRateString.ErrorNoChangesMade));
                return;
            }

            string messageFromServer = "";
            if (this.isRemoteCall == true)
            {
                // In remote mode the server replies with a message string. An empty string means
                // success; any other text is raised as an AppException below, which skips
                // ClearScreen so the edited grid stays on screen.
                messageFromServer = SwapUOMRateServiceHelper.StartSwapUOMRate(myRemoteHost, myServerPort, myChangeTable,
                    itemCode, ServerName, LoginUser, LoginEncryptPassword, UseDefaultPwd, DBName);
            }
            else
            {
                // The local path has no reply to check, so the completion message is shown as soon
                // as this call returns.
                myCommand.StartSwapUOMRate(myChangeTable, itemCode);
            }

            if (this.isRemoteCall == false)
            {
                AppMessage.ShowMessage(Localizer.GetString(ChangeItemUOMRateString.SwapCompleteMessage));
            }
            else
            {
                if (messageFromServer.Length == 0)
                    AppMessage.ShowMessage(Localizer.GetString(ChangeItemUOMRateString.SwapCompleteMessage));
                else
                    throw new AppException(messageFromServer);
            }

            ClearScreen();
        }

        private void sBtnClear_Click(object sender, EventArgs e)
        {
            ClearScreen();
        }

        private void lookUpEdit_ItemCode_EditValueChanged(object sender, EventArgs e)
        {
            // Ignores null and empty values, including the "" that ClearScreen sets.
            if (lookUpEdit_ItemCode.EditValue != null && !lookUpEdit_ItemCode.EditValue.Equals(""))
            {
                itemCode = lookUpEdit_ItemCode.EditValue.ToString();

                if (this.isRemoteCall == true)
                {
                    myChangeTable = SwapUOMRateServiceHelper.GetItemUOMTable(myRemoteHost, myServerPort, itemCode,
                        ServerName, LoginUser, LoginEncryptPassword, UseDefaultPwd, DBName);
                }
                else
                {
                    myChangeTable = myCommand.GetItemUOMTable(itemCode);
                }

                // When the table is null, nothing is bound and the screen is not reset.
                if (myChangeTable != null)
                {
                    // An item with a single UOM has no rate to swap, so it gets a warning and the
                    // screen is reset.
                    if (myChangeTable.Rows.Count > 1)
                    {
                        gridControl1.DataSource = myChangeTable;
                        sBtnSave.Enabled = true;
                    }
                    else
                    {
                        AppMessage.ShowWarningMessage(Localizer.GetString(ChangeItemUOMRateString.WarningMessage_BaseUOMOnly, itemCode));
                        ClearScreen();
                    }
                }

            }
        }

        private void FormSwapUOMRate_Load(object sender, EventArgs e)
        {
            // Runs before the lookup is built, so the lookup lists items from whichever database
            // is in effect after the remote check.
            SetupRemoteChangeCode();

            myItemLookupEditBuilder = new ItemLookupEditBuilderForMultiUOM();
            myItemLookupEditBuilder.BuildLookupEdit(this.lookUpEdit_ItemCode.Properties, myDBSetting);
        }

        protected void SetupRemoteChangeCode()
        {
            if (myCommand == null)
                throw new CYDETOR.Application.AppException("Please initialize 'myCommand' at constructor.");

            if (ChangeCode.IsPosSyncInstalled() == false || myCommand.IsPosSyncEnable() == false) // 沒有安裝POS + Sync 的情複雜矩視為沒有Remote Change Code,是Local的
                return;

            DataTable posSyncTable = myCommand.GetSyncTable();    // 取得在POS系統內可以設定的Sync Profile
            if (posSyncTable == null || posSyncTable.Rows.Count == 0)   // 沒有定需要Sync的話視為沒有Remote Change Code,是Local的
                return;

            // If the user cancels the profile dialog, the form closes during Load.
            SyncProfile syncProfile = GetSyncProfile(posSyncTable);  // 由User選擇要Sync到的概定
            if (syncProfile == null)
            {
                this.Close(); // 如果選擇是空的,便離開程式
                return;
            }

            this.mySyncDtlTable = myCommand.DBSetting.GetDataTable("SELECT * FROM SyncDTL WHERE SyncKey = ? AND IsHQ = 'T'", false, syncProfile.SyncKey);  // 從 SyncDTL 中讀取相關fields

            DBSetting syncDBSetting = GetDBSetting(syncProfile);

            if (IsSameDB(myDBSetting, syncDBSetting) == false) // 如果兩邊的概定不是同一個,便假設為"Remote Change Code",否則視為"Local",不作任何動作
            {
                // The remote service's connection fields come from the first SyncDTL row. The
                // window title uses the profile's terminal and the server and database of the
                // target DBSetting.
                this.myRemoteHost = mySyncDtlTable.Rows[0]["RemotingHost"].ToString();
                this.isRemoteCall = true;
                myDBSetting = syncDBSetting; // 調用目標的DBSetting
                this.ServerName = mySyncDtlTable.Rows[0]["ServerName"].ToString();
                this.LoginUser = mySyncDtlTable.Rows[0]["LoginUser"].ToString();
                this.LoginEncryptPassword = mySyncDtlTable.Rows[0]["LoginEncryptPassword"].ToString();
                this.UseDefaultPwd = CYDETOR.Data.Convert.TextToBoolean(mySyncDtlTable.Rows[0]["UseDefaultPwd"]);
                this.DBName = mySyncDtlTable.Rows[0]["DBName"].ToString();
                this.Text = Localizer.GetString(ChangeCodeBaseStringId.Remote, this.Text, syncProfile.Terminal, syncDBSetting.ServerName, syncDBSetting.DBName);
            }
        }

        /// <summary>
        /// Returns the selection only when the dialog ends with OK. Any other result gives null,
        /// which the caller treats as a cancel.
        /// </summary>
        private SyncProfile GetSyncProfile(DataTable syncTable)
        {
            using (FormSyncProfileSelection frm = new FormSyncProfileSelection(syncTable))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    return frm.SelectedSyncProfile;
                }

                return null;
            }
        }

        /// <summary>
        /// Loads the POS sync assembly from the path ChangeCode reports. It then calls the static
        /// RemotingUtils.GetDBSetting by reflection with the profile's connection values, passing a
        /// null target because the method is static.
        /// </summary>
        private static DBSetting GetDBSetting(SyncProfile syncProfile)
        {
            object dbSetting = Assembly.LoadFrom(ChangeCode.GetPosSyncPath()).GetType("CYDETOR.TelroNex.ImportExport.DBSync.RemotingUtils").InvokeMember("GetDBSetting", BindingFlags.InvokeMethod, null, null, new object[] { syncProfile.ServerName, syncProfile.LoginUser, syncProfile.UseDefaultPwd, syncProfile.LoginEncryptPassword, syncProfile.DBName });

            return (DBSetting)dbSetting;
        }

        /// <summary>
        /// The two settings count as the same database only when the names match ignoring case and
        /// both Registry values for RegID 65001 are non-null and equal as strings. If the sync
        /// database raises CriticalSqlException, a warning is shown and true is returned, so the
        /// form stays in local mode.
        /// </summary>
        private bool IsSameDB(DBSetting systemDBSetting, DBSetting syncDBSetting)
        {
            if (String.Compare(systemDBSetting.DBName, syncDBSetting.DBName, true, System.Globalization.CultureInfo.InvariantCulture) != 0)
                return false;

            object systemUID = systemDBSetting.ExecuteScalar("SELECT RegValue FROM Registry WHERE RegID = 65001");
            object syncUID = null;
            try
            {
                syncUID = syncDBSetting.ExecuteScalar("SELECT RegValue FROM Registry WHERE RegID = 65001");
            }
            catch (CriticalSqlException error)
            {
                AppMessage.ShowWarningMessage(this, Localizer.GetString(ChangeCodeBaseStringId.WarningMessage_UnableConnectToHQ, error.Message));

                return true;
            }

            if (syncUID == null || systemUID == null || syncUID.ToString() != systemUID.ToString()) 
                return false;

            return true;
        }
    }
}
