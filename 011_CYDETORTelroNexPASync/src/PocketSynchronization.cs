/*
 * Pushes accounting master data from the desktop database to a handheld device over RAPI, and
 * records the run in a sync profile row. ExportToPocketPC drives every step. It connects and
 * checks the device's database info against the profile, loads the upload tables through
 * PocketSyncData, and adds aging, stock status and registry values. On a smart sync it also reads
 * the device's key lists into myPdaDataSet and diffs them against the upload tables, so only new,
 * changed or deleted rows remain. The Create*SyncFile methods then write those tables through a
 * SyncFileWriter, the files are copied to the device, and its SyncData routine is invoked. The
 * data sets and the RAPI connection are instance fields replaced on each export, so overlapping
 * calls on one instance would share them.
 */
namespace CYDETOR.TelroNex.PASync
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.Data;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;
    using System.Windows.Forms;

    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.DBSyncFile;
    using CYDETOR.TelroNex.Stock.StockStatus;
    using CYDETOR.Data;
    using CYDETOR.Misc;
    using OpenNETCF.Desktop.Communication;

    using Convert = CYDETOR.Data.Convert;

    #endregion Using Directives

    //-------------------------------------------------------------------------------------
    public class PocketSynchronization
    {
        //-------------------------------------------------------------------------------------
        #region Delegation

        public delegate void UpdateStatusDelegate(string message);

        /// <summary>
        /// Returns true to go on; ConfirmMessage treats a missing handler as a refusal.
        /// </summary>
        public delegate bool ConfirmMessageDelegate(string message);

        /// <summary>
        /// isErrorMessage is true for failures and false only for the final success message of
        /// ExportToPocketPC.
        /// </summary>
        public delegate void ShowMessageDelegate(string message, bool isErrorMessage);

        #endregion Delegation

        //-------------------------------------------------------------------------------------
        #region Constants

        private const string SyncFileRapiDllFileName = "syncfilerapi.dll";

        /// <summary>
        /// These names label the tables added to myUploadDataSet and myPdaDataSet, and ProcessKeys
        /// matches them, ignoring case, against list names in the device key file. The sales agent
        /// name also serves as the key column of its own table.
        /// </summary>
        private const string SalesAgentTableName = "SalesAgent";

        private const string CustomerTableName = "Customer";

        private const string SupplierTableName = "Supplier";

        private const string ItemTableName = "Item";

        private const string ItemPriceTableName = "ItemPrice";

        /// <summary>
        /// The device reports price history under this name with an ISPKey column, while the upload
        /// table uses IPKey.
        /// </summary>
        private const string PriceHistoryTableName = "PriceHist";

        /// <summary>
        /// The Registry table is built locally in ExportToPocketPC rather than loaded, and
        /// GenerateRegistry fills it.
        /// </summary>
        private const string RegistryTableName = "Registry";

        /// <summary>
        /// Currency and Terms are never diffed; on a smart sync they are emptied on the device with
        /// AddDeleteAll and resent in full.
        /// </summary>
        private const string CurrencyTableName = "Currency";

        private const string TermsTableName = "Terms";

        #endregion Constants

        //-------------------------------------------------------------------------------------
        #region Private Members

        private DBSetting myDBSetting;

        /// <summary>
        /// Created anew in each ExportToPocketPC call and disposed in its finally block. Connect
        /// and Disconnect skip a null instance, but the other RAPI helpers dereference it, so they
        /// only work while an export is running.
        /// </summary>
        private RAPI myRapi;

        private string myConnectionStatus;

        /// <summary>
        /// Holds the keys and LastUpdate stamps the device reports, filled by ProcessKeys on a
        /// smart sync. Its schema is fixed in the constructor and its rows are cleared at the start
        /// of every export.
        /// </summary>
        private DataSet myPdaDataSet;

        /// <summary>
        /// Replaced at the start of each export; holds the desktop rows to send, which the
        /// difference methods prune or mark with an Action before the sync file is written.
        /// </summary>
        private DataSet myUploadDataSet;

        /// <summary>
        /// Copies of the debtor and creditor aging results and the stock status result, set by
        /// GenerateAging and GenerateStockStatus and read when the aging and stock status lists are
        /// written.
        /// </summary>
        private DataSet myUploadDebtorAgingDataSet;

        private DataSet myUploadCreditorAgingDataSet;

        private DataSet myUploadStockStatusDataSet;

        /// <summary>
        /// Local working folder under the user's temp path; it ends with a backslash because file
        /// names are appended to it directly.
        /// </summary>
        private string myTemporaryPath;

        private string myTemporaryUploadFileName;

        /// <summary>
        /// Counts smart-sync failures to read device database info for the life of this instance.
        /// The first failure shows the soft reset advice alone; every later one adds the note about
        /// a damaged or missing database.
        /// </summary>
        private int mySoftResetCount;

        /// <summary>
        /// Data access object for profiles and master data, created from the DB setting in the
        /// constructor and replaceable through the PocketSyncData property.
        /// </summary>
        private PocketSyncData myPocketSyncData;

        /// <summary>
        /// The three callbacks are optional; the private wrappers skip them when they are null.
        /// </summary>
        private UpdateStatusDelegate myUpdateStatusDelegate;

        private ConfirmMessageDelegate myConfirmMessageDelegate;

        private ShowMessageDelegate myShowMessageDelegate;

        #endregion Private Members

        //-------------------------------------------------------------------------------------
        #region Property Methods

        public string ConnectionStatus
        {
            get { return myConnectionStatus; }
            set { myConnectionStatus = value; }
        }

        /// <summary>
        /// Replacing this object changes where every upload table is loaded from and where
        /// SaveProfileData writes the profile.
        /// </summary>
        public PocketSyncData PocketSyncData
        {
            get { return myPocketSyncData; }
            set { myPocketSyncData = value; }
        }

        public UpdateStatusDelegate UpdateStatusEvent
        {
            get { return myUpdateStatusDelegate; }
            set { myUpdateStatusDelegate = value; }
        }

        public ConfirmMessageDelegate ConfirmMessageEvent
        {
            get { return myConfirmMessageDelegate; }
            set { myConfirmMessageDelegate = value; }
        }

        public ShowMessageDelegate ShowMessageEvent
        {
            get { return myShowMessageDelegate; }
            set { myShowMessageDelegate = value; }
        }

        #endregion Property Methods

        //-------------------------------------------------------------------------------------
        #region Public Methods

        public PocketSynchronization(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;

            // Path.GetTempPath already ends with a separator, so this yields a subfolder path. A
            // missing folder is created here and again in CopyFileFromDevice.
            myTemporaryPath = Path.GetTempPath() + @"TelroNex\PocketSync\";
            if (!Directory.Exists(myTemporaryPath))
            {
                Directory.CreateDirectory(myTemporaryPath);
            }
            // Only the base name handed to SyncFileWriter; the files actually copied to the device
            // come from GetFilesToCopy.
            myTemporaryUploadFileName = "PocketSync.dbs";

            myPocketSyncData = PocketSyncData.Create(myDBSetting);

            // Device key snapshot: five tables mirroring the key lists ProcessKeys reads. Each has
            // a primary key, so a key repeated in the device file makes Rows.Add throw a
            // ConstraintException.
            myPdaDataSet = new DataSet();

            mySoftResetCount = 0;

            // _SalesAgent
            DataTable dataTable = new DataTable(SalesAgentTableName);
            // The key column has the same name as the table, matching the column read from the
            // upload sales agent table in CalculateSalesAgentDifference.
            dataTable.Columns.Add(SalesAgentTableName, typeof(string));
            // LastUpdate is compared as an integer with the upload row's LastUpdate; a larger
            // desktop value means the row changed since the device got it.
            dataTable.Columns.Add("LastUpdate", typeof(Int32));
            dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns[SalesAgentTableName] };
            myPdaDataSet.Tables.Add(dataTable);

            // _Customer
            dataTable = new DataTable(CustomerTableName);
            dataTable.Columns.Add("Code", typeof(string));
            dataTable.Columns.Add("LastUpdate", typeof(Int32));
            // Outstanding is compared with the balance GenerateAging writes into the upload row,
            // so a balance change alone forces an update.
            dataTable.Columns.Add("Outstanding", typeof(decimal));
            dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["Code"] };
            myPdaDataSet.Tables.Add(dataTable);

            // _Supplier
            dataTable = new DataTable(SupplierTableName);
            dataTable.Columns.Add("Code", typeof(string));
            dataTable.Columns.Add("LastUpdate", typeof(Int32));
            dataTable.Columns.Add("Outstanding", typeof(decimal));
            dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["Code"] };
            myPdaDataSet.Tables.Add(dataTable);

            // _Item
            dataTable = new DataTable(ItemTableName);
            dataTable.Columns.Add("Code", typeof(string));
            dataTable.Columns.Add("LastUpdate", typeof(Int32));
            // BalQty plays the same role for items as Outstanding does for accounts.
            dataTable.Columns.Add("BalQty", typeof(decimal));
            dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["Code"] };
            myPdaDataSet.Tables.Add(dataTable);

            // _PriceHistory
            dataTable = new DataTable(PriceHistoryTableName);
            // The device's ISPKey is looked up in the upload price history table and written back
            // as IPKey when a Delete row is created.
            dataTable.Columns.Add("ISPKey", typeof(string));
            dataTable.Columns.Add("LastUpdate", typeof(Int32));
            dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["ISPKey"] };
            myPdaDataSet.Tables.Add(dataTable);
        }

        private void Connect()
        {
            // Connects only when an instance exists, is not yet connected and reports a device
            // present. Otherwise it does nothing, and the caller checks the connection state
            // itself.
            if ((myRapi != null) && (!myRapi.Connected) && (myRapi.DevicePresent))
            {
                myRapi.Connect(true);
            }
        }

        private void Disconnect()
        {
            // Guarded, so the second call from the finally block after a successful run does
            // nothing.
            if ((myRapi != null) && (myRapi.Connected))
            {
                myRapi.Disconnect();
            }
        }

        private void InitSynchronize()
        {
            // Calls the device-side routine with empty input and ignores its output;
            // ExportToPocketPC runs it before any database file is copied.
            SimpleRapiInvoke("InitSynchronize", new byte[] { });
        }

        private string CopyFileFromDevice(string filepath)
        {
            // The folder is created again in case it was removed after the constructor ran.
            if (!Directory.Exists(myTemporaryPath)) { Directory.CreateDirectory(myTemporaryPath); }

            // Only the file name is kept, so two device files with the same name land on the same
            // local path, and the later copy overwrites the earlier one.
            string tmpFile = myTemporaryPath + Path.GetFileName(filepath);
            myRapi.CopyFileFromDevice(tmpFile, filepath, true);

            return tmpFile;
        }

        private void UpdateStatus(string message)
        {
            if (myUpdateStatusDelegate != null)
            {
                myUpdateStatusDelegate(message);
            }
        }

        private bool ConfirmMessage(string message)
        {
            // With no handler this is false, so every prompt counts as a refusal: a full sync onto
            // an existing database stops, a profile mismatch stops, and a failed SyncData call is
            // not retried.
            return (myConfirmMessageDelegate != null && myConfirmMessageDelegate(message));
        }

        private void ShowMessage(string message, bool isErrorMessage)
        {
            if (myShowMessageDelegate != null)
            {
                myShowMessageDelegate(message, isErrorMessage);
            }
        }

        private int GenerateSyncID()
        {
            Random rand = new Random();
            // Next's upper bound is exclusive, so the value lies in 0 to Int32.MaxValue - 1. It is
            // stored both in registry entry 16 and in the profile's SyncID, which the next smart
            // sync compares with the device.
            return rand.Next(0, Int32.MaxValue);
        }

        private string ErrorCode(string code)
        {
            // Maps the device's result code, given as the decimal text of the first output byte,
            // to a message. Any code not listed, including an empty string, gives "Unknown error
            // code".
            switch (code)
            {
                case "0":
                    return "Success";
                case "1":
                    return "Open database error";
                case "2":
                    return "Process deleteall error";
                case "3":
                    return "Listreader getnextrow error";
                case "4":
                    return "Listreader getlist error";
                case "5":
                    return "Open syncfile error";
                case "6":
                    return "Open table error in INSERT (table may not exist)";
                case "7":
                    return "Add new record error in INSERT";
                case "8":
                    return "Set field value error in INSERT (field may not exist or value size over the field limit)";
                case "9":
                    return "Update record error in INSERT (changes will not saved)";
                case "10":
                    return "DELETE error";
                case "12":
                    return "Open table error in UPDATE (table may not exist)";
                case "13":
                    return "Seek error in UPDATE (key may not exist or index may not defined in sdf database)";
                case "14":
                    return "Record not found in UPDATE (key may not exist)";
                case "15":
                    return "Set field value error in UPDATE (field may not exist)";
                case "16":
                    return "Update record error in UPDATE (changes will not saved)";
                case "17":
                    return "Invalid action command (action command must be either INSERT, DELETE or UPDATE)";
                default:
                    return "Unknown error code";
            }
        }

        /// <summary>
        /// Generate synchronization file and synchronize data with Pocket PC.
        /// </summary>
        public bool ExportToPocketPC(string dbPath, bool isFullSync, DateTime lastDateForSynchronize, DataRow selectedRow)
        {
            // Taken before anything else, so the closing status line can report the total elapsed
            // seconds.
            DateTime start = DateTime.Now;
            UpdateStatus("Start TelroNex Accounting synchronization on " + start.ToLongDateString() + " " + start.ToLongTimeString());

            // if it is smart synchronize then get dbPath information from profile
            if (!isFullSync)
            {
                dbPath = selectedRow["FolderName"].ToString();
            }

            // Prepare data for synchronize
            myPdaDataSet.Clear();
            myUploadDataSet = new DataSet();

            // Filters for accounts, agents, areas, stock and price history are read from the
            // profile's binary Criteria column and used by every loading step below.
            PocketSyncCriteria criteria = PocketSyncCriteria.LoadCriteriaFromBinary(selectedRow["Criteria"]);

            string[] tempFiles = null;
            try
            {
                // Constructing RAPI fails when the desktop connection layer is missing; that case
                // is reported and returns before the try/finally below.
                myRapi = new RAPI();
            }
            catch (Exception ex)
            {
                string messageMore = Environment.NewLine + @"Either there is no ActiveSync is installed at this PC (Please download from Microsoft) or if you already installed ActiveSync please restart your TelroNex again and avoid open more then one Synchronize Pocket TelroNex windows.";
                this.UpdateStatus(ex.Message + messageMore);
                this.ShowMessage(ex.Message, true);
                try
                {
                    if (myRapi != null)
                    {
                        myRapi.Dispose();
                    }
                }
                catch
                {
                    //error - means not initialised - don't care
                }
                return false;
            }

            // Every return from here on passes through the finally block, which disconnects,
            // disposes the RAPI instance and deletes the generated temp files.
            try
            {
                // Connect with Pocket PC
                Connect();

                // The run stops only when the device is neither connected nor present after
                // Connect.
                if (!myRapi.Connected && !myRapi.DevicePresent)
                {
                    string message = "No Pocket pc is connect to this pc.";

                    UpdateStatus(message);
                    ShowMessage(message, true);

                    return false;
                }

                // Check database path (to check if connection side and script side is match
                DatabaseInfo dbInfo = LoadDatabaseInfo();

                if (dbInfo.DeviceID == "Error")
                {
                    // A full sync tolerates this failure because the device database is replaced;
                    // a smart sync cannot go on without the device's SyncID.
                    if (!isFullSync)
                    {
                        string message = "Cannot get Database Info from Pocket TelroNex. Please do a soft reset in your Pocket PC, then continue with Pocket TelroNex synchronization.";
                        if (mySoftResetCount == 0)
                        {
                            UpdateStatus(message);
                            ShowMessage(message, true);
                            mySoftResetCount++;
                        }
                        else
                        {
                            message += Environment.NewLine + @"(Note: If you still get this error message after soft reset, then it probably means that the active database of the Pocket TelroNex is damaged or not exist, then you can only do Full Synchronization.";
                            UpdateStatus(message);
                            ShowMessage(message, true);
                        }

                        return false;
                    }
                }
                else if (dbInfo.DeviceID.Length != 0 && dbInfo.DeviceID != selectedRow["DeviceID"].ToString() && selectedRow["DeviceID"].ToString().Length != 0)
                {
                    string message = "Device ID not match, select a different profile or create a new profile.";

                    UpdateStatus(message);
                    ShowMessage(message, true);

                    return false;
                }

                // A different profile key blocks smart sync. A full sync asks for confirmation
                // only when the profile already has a key, and goes on silently when it has none.
                if (dbInfo.ProfileKey.ToString().Length != 0 && dbInfo.ProfileKey != selectedRow["ProfileKey"].ToString())
                {
                    if (!isFullSync)
                    {
                        string message = "Profile ID different, you can''t use Smart Synchronization.";

                        UpdateStatus(message);
                        ShowMessage(message, true);

                        return false;
                    }
                    else
                    {
                        if (selectedRow["ProfileKey"].ToString().Length != 0
                            && !ConfirmMessage("Different Profile found, do you still want to synchronize?"))
                        {
                            string message = "Error! Different Profile found.";

                            UpdateStatus(message);
                            ShowMessage(message, true);

                            return false;
                        }
                    }
                }

                // Check if last sync ID different
                if (!isFullSync)
                {
                    if (selectedRow["SyncID"].ToString().Length == 0)
                    {
                        // A profile never synced has no SyncID, so a full sync must come first.
                        string message = "You must do Full Synchronization for this newly created profile.";

                        UpdateStatus(message);
                        ShowMessage(message, true);

                        return false;
                    }

                    if (dbInfo.SyncID != selectedRow["SyncID"].ToString())
                    {
                        string message = "Sync ID different, you can''t use Smart Synchronization. Please use Full Synchronization.";

                        UpdateStatus(message);
                        ShowMessage(message, true);

                        return false;
                    }
                }

                // The new SyncID and timestamp are fixed here and used both in the registry rows
                // sent to the device and in the profile row saved at the end.
                int syncID = GenerateSyncID();
                DateTime synchronizeDateTime = DateTime.Now;

                // Create db file for pocket pc.
                InitSynchronize();

                // A full sync starts from a fresh database file, after asking before it overwrites
                // an existing one.
                if (isFullSync)
                {
                    // Check exist db (if exist, confirm overwrite)
                    if (myRapi.DeviceFileExists(dbPath) && !ConfirmMessage(string.Format("Database file {0} already exist. Do you want to overwrite it?", dbPath)))
                    {
                        UpdateStatus("Database file already exist.");
                        return false;
                    }

                    // Rebuilds the parent folder of dbPath. "\My Documents\Data\acc.sdf" splits
                    // into "", "My Documents", "Data", "acc.sdf", and joining all but the last
                    // with backslashes gives "\My Documents\Data".
                    string[] folders = dbPath.Split('\\');
                    string path = "";
                    for (int i = 0; i < folders.Length - 1; i++)
                    {
                        path += folders[i];
                        if (i != folders.Length - 2) { path += @"\"; }
                    }
                    // The folder is created when nothing exists at that path or when the path's
                    // attributes are not exactly Directory.
                    if (!myRapi.DeviceFileExists(path) || (myRapi.DeviceFileExists(path)
                                                            && myRapi.GetDeviceFileAttributes(path) != RAPI.RAPIFileAttributes.Directory))
                    {
                        myRapi.CreateDeviceDirectory(path);
                    }

                    // Copy empty db to device
                    UpdateStatus("Copying empty database to Pocket PC.");
                    // The empty database shipped in the application's startup folder overwrites
                    // dbPath on the device.
                    myRapi.CopyFileToDevice(Application.StartupPath + @"\empty.sdf", dbPath, true);
                }

                // Get master data and generate synchronize file for master data
                UpdateStatus("Loading and calculating data from TelroNex Accounting.");

                // Each loaded table is renamed to the constant so the later steps find it by name.
                DataTable dataTable = myPocketSyncData.LoadSalesAgentData();
                dataTable.TableName = SalesAgentTableName;
                myUploadDataSet.Tables.Add(dataTable);

                dataTable = myPocketSyncData.LoadAccountData(criteria.AccountDebtorFilter, criteria.AccountSalesAgentFilter,
                                                criteria.AccountAreaFilter, AccountType.Debtor);
                dataTable.TableName = CustomerTableName;
                myUploadDataSet.Tables.Add(dataTable);

                dataTable = myPocketSyncData.LoadAccountData(criteria.AccountCreditorFilter, criteria.AccountPurchaseAgentFilter,
                                                criteria.AccountAreaFilter, AccountType.Creditor);
                dataTable.TableName = SupplierTableName;
                myUploadDataSet.Tables.Add(dataTable);

                dataTable = myPocketSyncData.LoadCurrencyData();
                dataTable.TableName = CurrencyTableName;
                myUploadDataSet.Tables.Add(dataTable);

                dataTable = myPocketSyncData.LoadTermsData();
                dataTable.TableName = TermsTableName;
                myUploadDataSet.Tables.Add(dataTable);

                // Items use the item, item group and location filters, while item prices below use
                // only the item and item group filters.
                dataTable = myPocketSyncData.LoadItemData(criteria.StockItemFilter, criteria.StockItemGroupFilter,
                                                criteria.StockLocationFilter);
                dataTable.TableName = ItemTableName;
                myUploadDataSet.Tables.Add(dataTable);

                dataTable = myPocketSyncData.LoadItemPriceData(criteria.StockItemFilter, criteria.StockItemGroupFilter);
                dataTable.TableName = ItemPriceTableName;
                myUploadDataSet.Tables.Add(dataTable);

                // Price history receives the whole criteria object rather than selected filters.
                dataTable = myPocketSyncData.LoadIPHistData(criteria);
                dataTable.TableName = PriceHistoryTableName;
                myUploadDataSet.Tables.Add(dataTable);

                // Built with ID as primary key so UpdateDbRegistry can find and overwrite an
                // entry; it must exist before GenerateRegistry runs.
                dataTable = new DataTable(RegistryTableName);
                dataTable.Columns.Add("ID", typeof(int));
                dataTable.Columns.Add("Type", typeof(int));
                dataTable.Columns.Add("Value", typeof(string));
                dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["ID"] };
                myUploadDataSet.Tables.Add(dataTable);

                // GenerateAging has to run before the differences are calculated, because it
                // writes the Outstanding balances that CalculateAccountDifferent compares.
                GenerateAging(criteria, lastDateForSynchronize);
                GenerateStockStatus(criteria);
                GenerateRegistry(synchronizeDateTime, syncID, selectedRow, criteria);

                // Process keys files
                if (!isFullSync)
                {
                    UpdateStatus("Calculating difference for Smart Synchronization.");
                    // Pulls the device's key lists first; the difference methods below then prune
                    // the upload tables against them. CalculateItemDifference also removes or
                    // marks item price rows, so it must finish before the item price list is
                    // written.
                    ProcessKeys(dbPath);

                    // Start Critical Logic
                    // Compare key data with upload data
                    CalculateSalesAgentDifference();
                    CalculateAccountDifferent(CustomerTableName);
                    CalculateAccountDifferent(SupplierTableName);
                    CalculateItemDifference();
                    CalculatePriceHistDifferent();
                    // End Critical Logic
                }

                // The writer creates its files under the local temp folder; they are deleted in
                // the finally block.
                using (SyncFileWriter syncFileWriter = new SyncFileWriter(myTemporaryPath + myTemporaryUploadFileName))
                {
                    UpdateStatus("Create synchronize file.");
                    // When the writer did not open, no lists are written. GetFilesToCopy is still
                    // read, and an empty result skips the device copy and SyncData steps below.
                    if (syncFileWriter.IsOpen)
                    {
                        syncFileWriter.SetDatabase(dbPath);
                        // Header properties for the device; the company name and remark also go
                        // out as registry entries 7 and 11.
                        syncFileWriter.SetProperty("INFO", "COMPANYNAME", (string)Settings.GeneralSetting.GetOrCreate(myDBSetting).CompanyProfile.CompanyName);
                        syncFileWriter.SetProperty("INFO", "REMARK", (string)Settings.GeneralSetting.GetOrCreate(myDBSetting).CompanyProfile.Remark);
                        syncFileWriter.SetProperty("INFO", "LASTUPDATE", synchronizeDateTime.ToLongDateString() + " " + synchronizeDateTime.ToLongTimeString());

                        if (isFullSync)
                        {
                            syncFileWriter.SetProperty("INFO", "FULLSYNCHRONIZE", "TRUE");
                        }
                        else
                        {
                            syncFileWriter.SetProperty("INFO", "FULLSYNCHRONIZE", "FALSE");

                            // These tables are not diffed, so on a smart sync they are emptied on
                            // the device first and then resent in full by the Add rows written
                            // below.
                            syncFileWriter.AddDeleteAll("AgeMast");
                            syncFileWriter.AddDeleteAll("AgeDtl");
                            syncFileWriter.AddDeleteAll("PDCheque");
                            syncFileWriter.AddDeleteAll(CurrencyTableName);
                            syncFileWriter.AddDeleteAll(TermsTableName);
                            syncFileWriter.AddDeleteAll("StockStat");
                        }

                        // Each Create method adds one or more lists to the writer; the upload
                        // tables must already be pruned and marked by this point.
                        CreateSalesAgentSyncFile(syncFileWriter);
                        CreateAccountSyncFile(AccountType.Debtor, syncFileWriter);
                        CreateAccountSyncFile(AccountType.Creditor, syncFileWriter);
                        CreateRegistrySyncFile(isFullSync, syncFileWriter);
                        CreateCurrencySyncFile(syncFileWriter);
                        CreateTermsSyncFile(syncFileWriter);
                        CreateItemSyncFile(syncFileWriter);
                        CreateItemPriceSyncFile(syncFileWriter);
                        CreatePriceHistSyncFile(syncFileWriter);
                        CreateAgingSyncFile(syncFileWriter);
                        CreateStockStatusFile(syncFileWriter);
                    }

                    // Copy file that need to copy to Pocket PC
                    tempFiles = syncFileWriter.GetFilesToCopy();
                }

                // Create directory in device if it is not exist
                if (!myRapi.DeviceFileExists(dbInfo.ProgramFolder + "Temp") || (myRapi.DeviceFileExists(dbInfo.ProgramFolder + "Temp")
                                                        && myRapi.GetDeviceFileAttributes(dbInfo.ProgramFolder + "Temp") != RAPI.RAPIFileAttributes.Directory))
                {
                    myRapi.CreateDeviceDirectory(dbInfo.ProgramFolder + "Temp");
                }

                // Copy sync file to Pocket PC
                int fileCounter = 1;
                foreach (string tempFile in tempFiles)
                {
                    UpdateStatus(string.Format("Copying synchronize file {0} of {1} to Pocket PC.", fileCounter, tempFiles.Length));
                    // Each file keeps its local name in the device Temp folder and overwrites any
                    // earlier copy there.
                    myRapi.CopyFileToDevice(tempFile, dbInfo.ProgramFolder + @"Temp\" + Path.GetFileName(tempFile), true);
                    fileCounter++;
                }

                // Only the device path of the first copied file is passed to SyncData.
                if (tempFiles.Length != 0)
                {
                    UpdateStatus("Start synchronization at Pocket PC.");
                    while (true)
                    {
                        string sDevicePath = dbInfo.ProgramFolder + "Temp\\" + Path.GetFileName(tempFiles[0]);

                        // The path is sent to the device routine as plain ASCII bytes.
                        byte[] result = SimpleRapiInvoke("SyncData", new ASCIIEncoding().GetBytes(sDevicePath));
                        string returnString = "";
                        // The code is the decimal text of the first output byte, so byte 5 gives
                        // "5" and "Open syncfile error". Null or empty output leaves "", which is
                        // not "0" and maps to "Unknown error code".
                        if (result != null && result.Length != 0) returnString = result[0].ToString();

                        if (returnString != "0")
                        {
                            bool retry = ConfirmMessage(string.Format("Unable to start synchronization process on the Pocket PC. Error code: {0}. {1}.\nDo you want to try again?", returnString, ErrorCode(returnString)));
                            // A retry calls SyncData again with the same path; the files are not
                            // copied again.
                            if (retry) { continue; }
                            else
                            {
                                string error;
                                if (result.Length == 0)
                                {
                                    error = "Output is zero length";
                                }
                                else
                                {
                                    error = result[0].ToString();
                                }
                                string message = string.Format("Unable to start synchronization process on the Pocket PC. Error code: {0}, {1}", error, ErrorCode(returnString));
                                UpdateStatus(message);
                                ShowMessage(message, true);
                                return false;
                            }
                        }

                        break;
                    }
                }

                // Device work ends here; the finally block calls Disconnect again, which then does
                // nothing.
                Disconnect();

                // The profile row records this run so the next smart sync can verify the device
                // against it.
                selectedRow.BeginEdit();

                selectedRow["FolderName"] = dbPath;
                // The same date was used as the aging report date in GenerateAging.
                selectedRow["LastDate"] = lastDateForSynchronize;
                selectedRow["LastSynchronized"] = synchronizeDateTime;
                selectedRow["SyncID"] = syncID;

                // Keeps the device ID from the database info when it is valid; otherwise it asks
                // the device for its ID and takes the text before the first NUL of the reply.
                if (dbInfo.DeviceID.Length > 0 && dbInfo.DeviceID != "Error")
                {
                    selectedRow["DeviceID"] = dbInfo.DeviceID;
                }
                else
                {
                    selectedRow["DeviceID"] = new ASCIIEncoding().GetString(SimpleRapiInvoke("GetDeviceID", new byte[0])).Split('\0')[0];
                }
                selectedRow["LastModified"] = DateTime.Now;
                // The row is stamped with the modification time and the logged-in user before it
                // is saved.
                selectedRow["LastModifiedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;

                selectedRow.EndEdit();
                // The whole profile table is handed back for saving, not just this row.
                myPocketSyncData.SaveProfileData(selectedRow.Table);

                UpdateStatus(@"Synchronize successfully. You are safely to unplug cable connect your Pocket PC to this PC now." + Environment.NewLine + @"Please check your Pocket PC for further synchronization information.");

                TimeSpan timeSpanTillEnd = DateTime.Now - start;
                UpdateStatus(string.Format("Total took {0} seconds to complete the synchronization on phase 1.", timeSpanTillEnd.TotalSeconds));

                this.ShowMessage(@"Synchronize successfully. You are safely to unplug cable connect your Pocket PC to this PC now." + Environment.NewLine + @"Please check your Pocket PC for further synchronization information.", false);

                return true;
            }
            finally
            {
                // Runs on success, on every early return after the RAPI instance was created, and
                // on exceptions.
                Disconnect();

                if (myRapi != null)
                {
                    myRapi.Dispose();
                }

                // Only files produced by the writer are deleted here; ProcessKeys removes the
                // copied key files itself.
                if (tempFiles != null && tempFiles.Length != 0)
                {
                    foreach (string tempFile in tempFiles)
                    {
                        if (File.Exists(tempFile))
                        {
                            File.Delete(tempFile);
                        }
                    }
                }
            }
        }

        private void ProcessKeys(string dbPath)
        {
            // Device-side paths of the key files for the database at dbPath, split from the
            // GetKeys reply.
            ArrayList keyFiles = GetKeysFileList(dbPath);

            // Copy _keys file from device to pc
            ArrayList localKeysFileList = new ArrayList(keyFiles.Count);
            // Each key file is copied into the local temp folder.
            foreach (Object keyFile in keyFiles)
            {
                localKeysFileList.Add(CopyFileFromDevice(keyFile.ToString()));
            }

            // Read _keys file
            using (SyncFileReader syncFileReader = new SyncFileReader(localKeysFileList[0].ToString()))
            {
                if (syncFileReader.IsOpen)
                {
                    for (int listIdx = 0; listIdx < syncFileReader.ListCount; listIdx++)
                    {
                        ListReader key = syncFileReader.GetList(listIdx);
                        // Lists are matched by table name ignoring case; lists for other tables
                        // are skipped.
                        if (string.Compare(key.GetTableName(), SalesAgentTableName, true) == 0)
                        {
                            while (key.HasRows)
                            {
                                // Columns are positional: 0 is the key and 1 the LastUpdate stamp.
                                Row row = key.GetNextRow();
                                DataRow dataRow = myPdaDataSet.Tables[SalesAgentTableName].NewRow();
                                dataRow.BeginEdit();
                                dataRow[SalesAgentTableName] = row[0];
                                dataRow["LastUpdate"] = row[1];
                                dataRow.EndEdit();

                                myPdaDataSet.Tables[SalesAgentTableName].Rows.Add(dataRow);
                            }
                        }
                        else if (string.Compare(key.GetTableName(), CustomerTableName, true) == 0)
                        {
                            while (key.HasRows)
                            {
                                Row row = key.GetNextRow();
                                DataRow dataRow = myPdaDataSet.Tables[CustomerTableName].NewRow();
                                dataRow.BeginEdit();
                                dataRow["Code"] = row[0];
                                dataRow["LastUpdate"] = row[1];
                                // Position 2 holds the device's outstanding balance for customers
                                // and suppliers and the balance quantity for items.
                                dataRow["Outstanding"] = row[2];
                                dataRow.EndEdit();

                                myPdaDataSet.Tables[CustomerTableName].Rows.Add(dataRow);
                            }
                        }
                        else if (string.Compare(key.GetTableName(), SupplierTableName, true) == 0)
                        {
                            while (key.HasRows)
                            {
                                Row row = key.GetNextRow();
                                DataRow dataRow = myPdaDataSet.Tables[SupplierTableName].NewRow();
                                dataRow.BeginEdit();
                                dataRow["Code"] = row[0];
                                dataRow["LastUpdate"] = row[1];
                                dataRow["Outstanding"] = row[2];
                                dataRow.EndEdit();

                                myPdaDataSet.Tables[SupplierTableName].Rows.Add(dataRow);
                            }
                        }
                        else if (string.Compare(key.GetTableName(), ItemTableName, true) == 0)
                        {
                            while (key.HasRows)
                            {
                                Row row = key.GetNextRow();
                                DataRow dataRow = myPdaDataSet.Tables[ItemTableName].NewRow();
                                dataRow.BeginEdit();
                                dataRow["Code"] = row[0];
                                dataRow["LastUpdate"] = row[1];
                                dataRow["BalQty"] = row[2];
                                dataRow.EndEdit();

                                myPdaDataSet.Tables[ItemTableName].Rows.Add(dataRow);
                            }
                        }
                        else if (string.Compare(key.GetTableName(), PriceHistoryTableName, true) == 0)
                        {
                            while (key.HasRows)
                            {
                                Row row = key.GetNextRow();
                                DataRow dataRow = myPdaDataSet.Tables[PriceHistoryTableName].NewRow();
                                dataRow.BeginEdit();
                                dataRow["ISPKey"] = row[0];
                                dataRow["LastUpdate"] = row[1];
                                dataRow.EndEdit();

                                myPdaDataSet.Tables[PriceHistoryTableName].Rows.Add(dataRow);
                            }
                        }
                    }
                }
            }

            // Delete key files
            foreach (Object keyFile in localKeysFileList)
            {
                if (File.Exists(keyFile.ToString()))
                {
                    File.Delete(keyFile.ToString());
                }
            }
        }

        /// <summary>
        /// Walks the device's sales agent keys against the upload table. A key missing from the
        /// desktop becomes a new Delete row, a desktop row whose LastUpdate is not newer is
        /// dropped, and a newer one is marked Update. Upload rows the device lacks keep the Action
        /// the loader gave them. For example, desktop 120 against device 100 gives Update, and 100
        /// against 100 drops the row.
        /// </summary>
        private void CalculateSalesAgentDifference()
        {
            foreach (DataRow pdaDataRow in myPdaDataSet.Tables[SalesAgentTableName].Rows)
            {
                DataRow dataRow = myUploadDataSet.Tables[SalesAgentTableName].Rows.Find(pdaDataRow[SalesAgentTableName]);
                if (dataRow == null)
                {
                    dataRow = myUploadDataSet.Tables[SalesAgentTableName].NewRow();
                    dataRow.BeginEdit();
                    dataRow[SalesAgentTableName] = pdaDataRow[SalesAgentTableName];
                    dataRow["Action"] = RowAction.Delete;
                    // The Delete row reuses the device's stamp, since the desktop has no row to
                    // take one from.
                    dataRow["LastUpdate"] = pdaDataRow["LastUpdate"];
                    dataRow.EndEdit();

                    myUploadDataSet.Tables[SalesAgentTableName].Rows.Add(dataRow);
                }
                else
                {
                    if (Convert.ToInt32(dataRow["LastUpdate"]) <= Convert.ToInt32(pdaDataRow["LastUpdate"]))
                    {
                        // The deleted row is either removed or marked Deleted; either way the
                        // parameterless Select in CreateSalesAgentSyncFile no longer returns it.
                        dataRow.Delete();
                    }
                    else
                    {
                        dataRow.BeginEdit();
                        dataRow["Action"] = RowAction.Update;
                        dataRow.EndEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Follows the sales agent rules, keyed on account code, except that a row is dropped only
        /// when its LastUpdate is not newer and its Outstanding equals the device's. With equal
        /// stamps, an outstanding of 500 against 450 still sends an Update.
        /// </summary>
        private void CalculateAccountDifferent(string tableName)
        {
            foreach (DataRow pdaDataRow in myPdaDataSet.Tables[tableName].Rows)
            {
                DataRow dataRow = myUploadDataSet.Tables[tableName].Rows.Find(pdaDataRow["Code"]);
                if (dataRow == null)
                {
                    dataRow = myUploadDataSet.Tables[tableName].NewRow();
                    dataRow.BeginEdit();
                    // The new Delete row carries the code in AccNo, the column
                    // CreateAccountSyncFile reads.
                    dataRow["AccNo"] = pdaDataRow["Code"];
                    dataRow["Action"] = RowAction.Delete;
                    dataRow["LastUpdate"] = pdaDataRow["LastUpdate"];
                    dataRow.EndEdit();

                    myUploadDataSet.Tables[tableName].Rows.Add(dataRow);
                }
                else
                {
                    if (Convert.ToInt32(dataRow["LastUpdate"]) <= Convert.ToInt32(pdaDataRow["LastUpdate"])
                        && Convert.ToDecimal(dataRow["Outstanding"]) == Convert.ToDecimal(pdaDataRow["Outstanding"]))
                    {
                        dataRow.Delete();
                    }
                    else
                    {
                        dataRow.BeginEdit();
                        dataRow["Action"] = RowAction.Update;
                        dataRow.EndEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same comparison to items, using LastUpdate as 64-bit values and BalQty. Item
        /// prices follow their item: they are removed with an unchanged item and marked Update with
        /// a changed one. Prices of items the device lacks keep the loader's Action.
        /// </summary>
        private void CalculateItemDifference()
        {
            foreach (DataRow pdaDataRow in myPdaDataSet.Tables[ItemTableName].Rows)
            {
                DataRow itemDataRow = myUploadDataSet.Tables[ItemTableName].Rows.Find(pdaDataRow["Code"]);
                if (itemDataRow == null)
                {
                    itemDataRow = myUploadDataSet.Tables[ItemTableName].NewRow();
                    itemDataRow.BeginEdit();
                    itemDataRow["ItemCode"] = pdaDataRow["Code"];
                    itemDataRow["Action"] = RowAction.Delete;
                    itemDataRow["LastUpdate"] = pdaDataRow["LastUpdate"];
                    itemDataRow.EndEdit();

                    myUploadDataSet.Tables[ItemTableName].Rows.Add(itemDataRow);
                }
                else
                {
                    decimal itemBalQty = Convert.ToDecimal(itemDataRow["BalQty"]);
                    decimal pdaBalQty = Convert.ToDecimal(pdaDataRow["BalQty"]);

                    // An item counts as unchanged only when its stamp is not newer and its balance
                    // quantity matches. Its price rows are found with an ItemCode filter, escaped
                    // by StringHelper before it goes inside the quotes, and deleted along with it.
                    if (Convert.ToInt64(itemDataRow["LastUpdate"]) <= Convert.ToInt64(pdaDataRow["LastUpdate"])
                        && itemBalQty == pdaBalQty)
                    {
                        // remove item price here
                        foreach (DataRow ipDataRow in myUploadDataSet.Tables[ItemPriceTableName].Select(string.Format("ItemCode = '{0}'",
                            StringHelper.ToSingleQuoteString(itemDataRow["ItemCode"].ToString()))))
                        {
                            ipDataRow.Delete();
                        }
                        itemDataRow.Delete();
                    }
                    else
                    {
                        // A changed item and all its price rows are sent as updates.
                        itemDataRow.BeginEdit();
                        itemDataRow["Action"] = RowAction.Update;
                        itemDataRow.EndEdit();

                        foreach (DataRow ipDataRow in myUploadDataSet.Tables[ItemPriceTableName].Select(string.Format("ItemCode = '{0}'",
                            StringHelper.ToSingleQuoteString(itemDataRow["ItemCode"].ToString()))))
                        {
                            ipDataRow.BeginEdit();
                            ipDataRow["Action"] = RowAction.Update;
                            ipDataRow.EndEdit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the sales agent rules for price history, keyed on ISPKey on the device and IPKey
        /// on the desktop. The Delete row carries only the key.
        /// </summary>
        private void CalculatePriceHistDifferent()
        {
            foreach (DataRow pdaDataRow in myPdaDataSet.Tables[PriceHistoryTableName].Rows)
            {
                DataRow dataRow = myUploadDataSet.Tables[PriceHistoryTableName].Rows.Find(pdaDataRow["ISPKey"]);
                if (dataRow == null)
                {
                    dataRow = myUploadDataSet.Tables[PriceHistoryTableName].NewRow();
                    dataRow.BeginEdit();
                    dataRow["IPKey"] = pdaDataRow["ISPKey"];
                    dataRow["Action"] = RowAction.Delete;
                    dataRow.EndEdit();

                    myUploadDataSet.Tables[PriceHistoryTableName].Rows.Add(dataRow);
                }
                else
                {
                    if (Convert.ToInt32(dataRow["LastUpdate"]) <= Convert.ToInt32(pdaDataRow["LastUpdate"]))
                    {
                        dataRow.Delete();
                    }
                    else
                    {
                        dataRow.BeginEdit();
                        dataRow["Action"] = RowAction.Update;
                        dataRow.EndEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Builds debtor and creditor aging inquiries from the profile criteria, translating each
        /// filter as a range, an individual list or none, with the last sync date as report date.
        /// It then keeps copies of the results and writes each aged balance into the Outstanding
        /// column of the matching upload account.
        /// </summary>
        private void GenerateAging(PocketSyncCriteria criteria, DateTime lastSynchornizeDate)
        {
            ARAP.DebtorAging.DebtorAgingCriteria filter = new ARAP.DebtorAging.DebtorAgingCriteria();
            if (criteria.AccountDebtorFilter.Type == SearchFilter.FilterType.TypeRange)
            {
                filter.DebtorFilter.ByRange(criteria.AccountDebtorFilter.From.ToString(),
                                            criteria.AccountDebtorFilter.To.ToString());
            }
            else if (criteria.AccountDebtorFilter.Type == SearchFilter.FilterType.TypeIndividual)
            {
                // The individual values are converted to strings in filter order.
                string[] values = new string[criteria.AccountDebtorFilter.Count];
                for (int i = 0; i < criteria.AccountDebtorFilter.Count; i++)
                {
                    values[i] = criteria.AccountDebtorFilter[i].ToString();
                }

                filter.DebtorFilter.ByIndividual(values);
            }
            else
            {
                filter.DebtorFilter.ByNone();
            }
            if (criteria.AccountSalesAgentFilter.Type == SearchFilter.FilterType.TypeRange)
            {
                filter.SalesAgentFilter.ByRange(criteria.AccountSalesAgentFilter.From.ToString(),
                                            criteria.AccountSalesAgentFilter.To.ToString());
            }
            else if (criteria.AccountSalesAgentFilter.Type == SearchFilter.FilterType.TypeIndividual)
            {
                string[] values = new string[criteria.AccountSalesAgentFilter.Count];
                for (int i = 0; i < criteria.AccountSalesAgentFilter.Count; i++)
                {
                    values[i] = criteria.AccountSalesAgentFilter[i].ToString();
                }

                filter.SalesAgentFilter.ByIndividual(values);
            }
            else
            {
                filter.SalesAgentFilter.ByNone();
            }
            filter.ReportDate = lastSynchornizeDate;

            ARAP.DebtorAging.DebtorAging debtorAging = ARAP.DebtorAging.DebtorAging.Create(myDBSetting);
            debtorAging.Inquire(filter);
            // Copy gives this class its own data set, which the aging lists read later.
            myUploadDebtorAgingDataSet = debtorAging.ResultDataSet.Copy();

            // Creditor aging
            ARAP.CreditorAging.CreditorAgingCriteria creditorFilter = new ARAP.CreditorAging.CreditorAgingCriteria();
            if (criteria.AccountCreditorFilter.Type == SearchFilter.FilterType.TypeRange)
            {
                creditorFilter.CreditorFilter.ByRange(criteria.AccountCreditorFilter.From.ToString(),
                                            criteria.AccountCreditorFilter.To.ToString());
            }
            else if (criteria.AccountCreditorFilter.Type == SearchFilter.FilterType.TypeIndividual)
            {
                string[] values = new string[criteria.AccountCreditorFilter.Count];
                for (int i = 0; i < criteria.AccountCreditorFilter.Count; i++)
                {
                    values[i] = criteria.AccountCreditorFilter[i].ToString();
                }

                creditorFilter.CreditorFilter.ByIndividual(values);
            }
            else
            {
                creditorFilter.CreditorFilter.ByNone();
            }
            if (criteria.AccountPurchaseAgentFilter.Type == SearchFilter.FilterType.TypeRange)
            {
                creditorFilter.PurchaseAgentFilter.ByRange(criteria.AccountPurchaseAgentFilter.From.ToString(),
                                            criteria.AccountPurchaseAgentFilter.To.ToString());
            }
            else if (criteria.AccountPurchaseAgentFilter.Type == SearchFilter.FilterType.TypeIndividual)
            {
                string[] values = new string[criteria.AccountPurchaseAgentFilter.Count];
                for (int i = 0; i < criteria.AccountPurchaseAgentFilter.Count; i++)
                {
                    values[i] = criteria.AccountPurchaseAgentFilter[i].ToString();
                }

                creditorFilter.PurchaseAgentFilter.ByIndividual(values);
            }
            else
            {
                creditorFilter.PurchaseAgentFilter.ByNone();
            }
            creditorFilter.ReportDate = lastSynchornizeDate;

            ARAP.CreditorAging.CreditorAging creditorAging = ARAP.CreditorAging.CreditorAging.Create(myDBSetting);
            creditorAging.Inquire(creditorFilter);
            myUploadCreditorAgingDataSet = creditorAging.ResultDataSet.Copy();

            // Accounts missing from the aging result keep the Outstanding value the loader gave
            // them; aging rows for accounts not in the upload table are ignored.
            foreach (DataRow row in myUploadDebtorAgingDataSet.Tables["Master"].Rows)
            {
                DataRow accountRow = myUploadDataSet.Tables[CustomerTableName].Rows.Find(row["AccNo"]);
                if (accountRow != null)
                {
                    accountRow.BeginEdit();
                    accountRow["Outstanding"] = row["Balance"];
                    accountRow.EndEdit();
                }
            }

            foreach (DataRow row in myUploadCreditorAgingDataSet.Tables["Master"].Rows)
            {
                DataRow accountRow = myUploadDataSet.Tables[SupplierTableName].Rows.Find(row["AccNo"]);
                if (accountRow != null)
                {
                    accountRow.BeginEdit();
                    accountRow["Outstanding"] = row["Balance"];
                    accountRow.EndEdit();
                }
            }
        }

        private void GenerateStockStatus(PocketSyncCriteria criteria)
        {
            // Stock status is limited to the profile's item and item group filters, with empty
            // filters in the other two positions and quantities in the base UOM. Its SubDetail
            // table feeds CreateStockStatusFile.
            StockStatus stockStatus = StockStatus.Create(myDBSetting);
            stockStatus.Inquire(new SearchFilter.Filter("", ""), criteria.StockItemFilter, criteria.StockItemGroupFilter,
                                new SearchFilter.Filter("", ""), true, true, false, false, UOMOptions.BaseUOM);
            myUploadStockStatusDataSet = stockStatus.ResultDataSet.Copy();
        }

        private void GenerateRegistry(DateTime synchronizeDateTime, int syncID, DataRow selectedRow, PocketSyncCriteria criteria)
        {
            // Fills registry entries 1 to 19 in the Registry upload table. The second argument is
            // the entry's type code and the third its text value, with flags written as "T" or
            // "F".
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            UpdateDbRegistry(1, 3, registry.GetString(new TelroNex.RegistryID.DecimalID.QuantityDecimal()));
            UpdateDbRegistry(2, 3, registry.GetString(new TelroNex.RegistryID.DecimalID.PriceDecimal()));
            UpdateDbRegistry(3, 3, registry.GetString(new TelroNex.RegistryID.DecimalID.CurrencyDecimal()));
            UpdateDbRegistry(4, 3, registry.GetString(new TelroNex.RegistryID.DecimalID.CurrencyRateDecimal()));
            // The sync time uses a 24-hour clock, for example 14:05:09, after the long date.
            UpdateDbRegistry(5, 256, synchronizeDateTime.ToLongDateString() + " " + synchronizeDateTime.ToString("HH:mm:ss"));
            UpdateDbRegistry(6, 11, System.Convert.ToBoolean(criteria.StockShowCost) ? "T" : "F");
            UpdateDbRegistry(7, 256, Settings.GeneralSetting.GetOrCreate(myDBSetting).CompanyProfile.CompanyName.ToString());
            UpdateDbRegistry(8, 11, "T");
            UpdateDbRegistry(9, 11, LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable ? "T" : "F");
            UpdateDbRegistry(10, 256, selectedRow["ProfileKey"].ToString());
            UpdateDbRegistry(11, 256, (string)Settings.GeneralSetting.GetOrCreate(myDBSetting).CompanyProfile.Remark);
            UpdateDbRegistry(12, 256, criteria.Agent);
            UpdateDbRegistry(13, 256, criteria.Location);
            // The control code sent as entry 14 always enables the four entry modules and
            // EmailFax. It adds the three inquiry modules only when the PAInquiry module is
            // licensed.
            if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.PAInquiry.Enable)
            {
                UpdateDbRegistry(14, 256, EncodePocketTelroNexControlCode(System.Convert.ToUInt32(
                                                                                                    PocketTelroNexModule.CustomerSupplierInquiry |
                                                                                                    PocketTelroNexModule.StockItemInquiry |
                                                                                                    PocketTelroNexModule.PriceHistoryInquiry |
                                                                                                    PocketTelroNexModule.QTEntry |
                                                                                                    PocketTelroNexModule.SOEntry |
                                                                                                    PocketTelroNexModule.DOEntry |
                                                                                                    PocketTelroNexModule.IVEntry |
                                                                                                    PocketTelroNexModule.EmailFax)));
            }
            else
            {
                UpdateDbRegistry(14, 256, EncodePocketTelroNexControlCode(System.Convert.ToUInt32(PocketTelroNexModule.QTEntry |
                                                                                                    PocketTelroNexModule.SOEntry |
                                                                                                    PocketTelroNexModule.DOEntry |
                                                                                                    PocketTelroNexModule.IVEntry |
                                                                                                    PocketTelroNexModule.EmailFax)));
            }
            UpdateDbRegistry(15, 256, criteria.User);
            // Entry 16 carries the same SyncID saved to the profile; the next smart sync requires
            // the device's SyncID to match it.
            UpdateDbRegistry(16, 256, syncID.ToString());
            UpdateDbRegistry(17, 3, selectedRow["ExpiredDays"].ToString());
            UpdateDbRegistry(18, 11, "T");
            UpdateDbRegistry(19, 11, "T");
        }

        private void UpdateDbRegistry(int id, int type, string values)
        {
            // Inserts or updates by ID. An existing entry keeps its type and only its value
            // changes; a new entry gets all three columns.
            DataTable registryTable = myUploadDataSet.Tables[RegistryTableName];
            DataRow registry = registryTable.Rows.Find(id);
            if (registry != null)
            {
                registry.BeginEdit();
                registry["Value"] = values;
                registry.EndEdit();
            }
            else
            {
                registry = registryTable.NewRow();
                registry.BeginEdit();
                registry["ID"] = id;
                registry["Type"] = type;
                registry["Value"] = values;
                registry.EndEdit();
                registryTable.Rows.Add(registry);
            }
        }

        /// <summary>
        /// Writes the surviving sales agent rows; Select with no arguments skips rows deleted
        /// during the difference step.
        /// </summary>
        private void CreateSalesAgentSyncFile(SyncFileWriter syncFileWriter)
        {
            ListWriter listWriter = syncFileWriter.AddList(DBSyncFile.Table.SalesAgent);
            foreach (DataRow row in myUploadDataSet.Tables[SalesAgentTableName].Select())
            {
                // Delete rows need only the key. Other rows cast Action back to RowAction, so the
                // column must hold a RowAction value.
                if (row["Action"].ToString() == RowAction.Delete.ToString())
                {
                    listWriter.AddDeleteSalesAgentRow(row[SalesAgentTableName].ToString());
                }
                else
                {
                    listWriter.AddSalesAgentRow((RowAction)row["Action"],
                                                row[SalesAgentTableName].ToString(),
                                                row["Description"].ToString(),
                                                Convert.ToInt64(row["LastUpdate"]));
                }
            }
        }

        /// <summary>
        /// Writes either the customer or the supplier list from the matching upload table. The row
        /// shapes differ: suppliers have no delivery address and use PurchaseAgent in place of the
        /// sales agent column.
        /// </summary>
        private void CreateAccountSyncFile(AccountType accountType, SyncFileWriter syncFileWriter)
        {
            ListWriter listWriter;
            DataTable dataTable;
            if (accountType == AccountType.Debtor)
            {
                listWriter = syncFileWriter.AddList(DBSyncFile.Table.Customer);
                dataTable = myUploadDataSet.Tables[CustomerTableName];
            }
            else
            {
                listWriter = syncFileWriter.AddList(DBSyncFile.Table.Supplier);
                dataTable = myUploadDataSet.Tables[SupplierTableName];
            }

            foreach (DataRow row in dataTable.Select())
            {
                if (row["Action"].ToString() == RowAction.Delete.ToString())
                {
                    if (accountType == AccountType.Debtor)
                    {
                        listWriter.AddDeleteCustomerRow(row["AccNo"].ToString());
                    }
                    else
                    {
                        listWriter.AddDeleteSupplierRow(row["AccNo"].ToString());
                    }
                }
                else
                {
                    // Warns before truncating. PriceCategory is sent as its first character and
                    // ContactInfo as its first 40. The check trims trailing spaces but the
                    // truncation does not, so "A " passes silently and is sent as "A", while
                    // "RETAIL" is reported and sent as "R".
                    if (row["PriceCategory"].ToString().TrimEnd().Length > 1)
                    {
                        UpdateStatus(string.Format(" Price category {0} for {1} exceed length, it will truncate to {2}.",
                                                    row["PriceCategory"].ToString(), row["AccNo"].ToString(), SubString(row["PriceCategory"].ToString(), 1)));
                    }

                    if (row["ContactInfo"].ToString().Length > 40)
                    {
                        UpdateStatus(string.Format(" Contact info {0} for {1} exceed length, it will truncate to {2}.",
                                                    row["ContactInfo"].ToString(), row["AccNo"].ToString(), SubString(row["ContactInfo"].ToString(), 40)));
                    }

                    if (accountType == AccountType.Debtor)
                    {
                        listWriter.AddCustomerRow((RowAction)row["Action"], row["AccNo"].ToString(), row["CompanyName"].ToString(),
                                            row["RegisterNo"].ToString(), row["Address1"].ToString(), row["Address2"].ToString(),
                                            row["Address3"].ToString(), row["Address4"].ToString(), row["DeliverAddr1"].ToString(),
                                            row["DeliverAddr2"].ToString(), row["DeliverAddr3"].ToString(), row["DeliverAddr4"].ToString(),
                                            row["Attention"].ToString(), SubString(row["ContactInfo"].ToString(), 40),
                                            row["Phone1"].ToString(), row["Phone2"].ToString(), row["Fax1"].ToString(),
                                            row["Fax2"].ToString(), row["AreaCode"].ToString(), row[SalesAgentTableName].ToString(),
                                            row["DisplayTerm"].ToString(), Convert.ToDecimal(row["CreditLimit"]), row["CurrencyCode"].ToString(),
                                            Convert.TextToBoolean(row["AllowExceedCreditLimit"]), row["Note"].ToString(), row["ExemptNo"].ToString(),
                                            Convert.ToDateTime(row["ExpiryDate"]), Convert.ToDecimal(row["Outstanding"]),
                                            SubString(row["PriceCategory"].ToString(), 1), Convert.ToInt64(row["LastUpdate"]));
                    }
                    else
                    {
                        listWriter.AddSupplierRow((RowAction)row["Action"], row["AccNo"].ToString(), row["CompanyName"].ToString(),
                                    row["RegisterNo"].ToString(), row["Address1"].ToString(), row["Address2"].ToString(),
                                    row["Address3"].ToString(), row["Address4"].ToString(),
                                    row["Attention"].ToString(), SubString(row["ContactInfo"].ToString(), 40),
                                    row["Phone1"].ToString(), row["Phone2"].ToString(), row["Fax1"].ToString(),
                                    row["Fax2"].ToString(), row["AreaCode"].ToString(), row["PurchaseAgent"].ToString(),
                                    row["DisplayTerm"].ToString(), Convert.ToDecimal(row["CreditLimit"]), row["CurrencyCode"].ToString(),
                                    Convert.TextToBoolean(row["AllowExceedCreditLimit"]), row["Note"].ToString(), row["ExemptNo"].ToString(),
                                    Convert.ToDateTime(row["ExpiryDate"]), Convert.ToDecimal(row["Outstanding"]),
                                    SubString(row["PriceCategory"].ToString(), 1), Convert.ToInt64(row["LastUpdate"]));
                    }
                }
            }
        }

        /// <summary>
        /// Items are written from the pruned table; Delete rows need only ItemCode.
        /// </summary>
        private void CreateItemSyncFile(SyncFileWriter syncFileWriter)
        {
            ListWriter listWriter = syncFileWriter.AddList(DBSyncFile.Table.Item);

            foreach (DataRow row in myUploadDataSet.Tables[ItemTableName].Select())
            {
                if (row["Action"].ToString() == RowAction.Delete.ToString())
                {
                    listWriter.AddDeleteItemRow(row["ItemCode"].ToString());
                }
                else
                {
                    listWriter.AddItemRow((RowAction)row["Action"], row["ItemCode"].ToString(), row["Description"].ToString(),
                                            row["ItemGroup"].ToString(), Convert.ToDecimal(row["Cost"]),
                                            Convert.ToDecimal(row["Price"]), Convert.ToDecimal(row["BalQty"]),
                                            row["LeadTime"].ToString(), Convert.ToDecimal(row["MinQty"]),
                                            Convert.ToDecimal(row["MaxQty"]), Convert.ToDecimal(row["ReOLevel"]),
                                            Convert.ToDecimal(row["ReOQty"]), row["UOM"].ToString(),
                                            row["UOM1"].ToString(), Convert.ToDecimal(row["Rate1"]),
                                            row["UOM2"].ToString(), Convert.ToDecimal(row["Rate2"]),
                                            row["TaxType"].ToString(), Convert.ToDecimal(row["Price1"]),
                                            Convert.ToDecimal(row["Price2"]), Convert.ToInt64(row["LastUpdate"]));
                }
            }
        }

        /// <summary>
        /// Price rows follow whatever CalculateItemDifference decided for their item.
        /// </summary>
        private void CreateItemPriceSyncFile(SyncFileWriter syncFileWriter)
        {
            ListWriter listWriter = syncFileWriter.AddList(DBSyncFile.Table.ItemPrice);
            foreach (DataRow row in myUploadDataSet.Tables[ItemPriceTableName].Select())
            {
                if (row["Action"].ToString() == RowAction.Delete.ToString())
                {
                    listWriter.AddDeleteItemPriceRow(row["ItemCode"].ToString(), row["PriceType"].ToString());
                }
                else
                {
                    listWriter.AddItemPriceRow((RowAction)row["Action"], row["ItemCode"].ToString(), row["PriceCategory"].ToString(),
                                            Convert.ToDecimal(row["FixedPrice"]),
                                            Convert.ToDecimal(row["Price1"]), Convert.ToDecimal(row["Qty1"]),
                                            Convert.ToDecimal(row["Price2"]), Convert.ToDecimal(row["Qty2"]),
                                            Convert.ToDecimal(row["Price3"]), Convert.ToDecimal(row["Qty3"]),
                                            Convert.ToDecimal(row["Price4"]), Convert.ToDecimal(row["Qty4"]));
                }
            }
        }

        /// <summary>
        /// Fields this table does not provide are written as zero or an empty string; the key is
        /// sent as a 64-bit number.
        /// </summary>
        private void CreatePriceHistSyncFile(SyncFileWriter syncFileWriter)
        {
            ListWriter listWriter = syncFileWriter.AddList(DBSyncFile.Table.PriceHist);
            foreach (DataRow row in myUploadDataSet.Tables[PriceHistoryTableName].Select())
            {
                if (row["Action"].ToString() == RowAction.Delete.ToString())
                {
                    listWriter.AddDeletePriceHistRow(Convert.ToInt64(row["IPKey"]));
                }
                else
                {
                    listWriter.AddPriceHistRow((RowAction)row["Action"], Convert.ToInt64(row["IPKey"]),
                                                row["AccNo"].ToString(), row["DocType"].ToString(),
                                                row["DocNo"].ToString(), Convert.ToDateTime(row["DocDate"]),
                                                row["ItemCode"].ToString(), row["Description"].ToString(),
                                                Convert.ToDecimal(row["Qty"]), row["UOM"].ToString(),
                                                Convert.ToDecimal(row["UnitPrice"]), 0, "", 0, 0,
                                                0, "", 0, 0, Convert.ToDecimal(row["SmallestQty"]),
                                                row["Discount"].ToString(),
                                                0, Convert.ToInt64(row["LastUpdate"]));
                }
            }
        }

        /// <summary>
        /// AgeMast gets debtor balances, then creditor balances, in one list, all as Add rows; a
        /// smart sync empties AgeMast on the device beforehand.
        /// </summary>
        private void CreateAgingSyncFile(SyncFileWriter syncFileWriter)
        {
            ListWriter listWriter = syncFileWriter.AddList(DBSyncFile.Table.AgeMast);
            foreach (DataRow row in myUploadDebtorAgingDataSet.Tables["Master"].Rows)
            {
                listWriter.AddAgeMastRow(RowAction.Add, row["AccNo"].ToString(), Convert.ToDecimal(row["Aging0"]),
                                        Convert.ToDecimal(row["Aging1"]), Convert.ToDecimal(row["Aging2"]), Convert.ToDecimal(row["Aging3"]),
                                        Convert.ToDecimal(row["Aging4"]), Convert.ToDecimal(row["Aging5"]), Convert.ToDecimal(row["Aging6"]),
                                        Convert.ToDecimal(row["Aging7"]), Convert.ToDecimal(row["Aging8"]), Convert.ToDecimal(row["Aging9"]),
                                        Convert.ToDecimal(row["Aging10"]), Convert.ToDecimal(row["Aging11AndOver"]), Convert.ToDecimal(row["MTDPay"]),
                                        Convert.ToDecimal(row["PDCheque"]), Convert.ToDecimal(row["MTDSpa"]), Convert.ToDecimal(row["YTDSpa"]), Convert.ToDateTime(row["LastPayDate"]));
            }
            foreach (DataRow row in myUploadCreditorAgingDataSet.Tables["Master"].Rows)
            {
                listWriter.AddAgeMastRow(RowAction.Add, row["AccNo"].ToString(), Convert.ToDecimal(row["Aging0"]),
                                        Convert.ToDecimal(row["Aging1"]), Convert.ToDecimal(row["Aging2"]), Convert.ToDecimal(row["Aging3"]),
                                        Convert.ToDecimal(row["Aging4"]), Convert.ToDecimal(row["Aging5"]), Convert.ToDecimal(row["Aging6"]),
                                        Convert.ToDecimal(row["Aging7"]), Convert.ToDecimal(row["Aging8"]), Convert.ToDecimal(row["Aging9"]),
                                        Convert.ToDecimal(row["Aging10"]), Convert.ToDecimal(row["Aging11AndOver"]), Convert.ToDecimal(row["MTDPay"]),
                                        Convert.ToDecimal(row["PDCheque"]), Convert.ToDecimal(row["MTDSpa"]), Convert.ToDecimal(row["YTDSpa"]), Convert.ToDateTime(row["LastPayDate"]));
            }

            // AgeDtl rows carry an overdue index: the number of empty buckets before the first
            // filled one.
            listWriter = syncFileWriter.AddList(DBSyncFile.Table.AgeDtl);
            foreach (DataRow row in myUploadDebtorAgingDataSet.Tables["Detail"].Rows)
            {
                // get overdue aging

                int overdueAging = 0;
                // With Aging0 and Aging1 null and Aging2 set, the index is 2. A row with Aging0
                // set gives 0, and one with all twelve buckets null gives 12.
                for (int i = 0; i < 12; i++)
                {
                    if (row["Aging" + i.ToString()] != DBNull.Value)
                    {
                        break;
                    }
                    else
                    {
                        overdueAging = i + 1;
                    }
                }

                // The rate is always written as 1.0, and the debtor's group code is sent as the
                // account.
                listWriter.AddAgeDtlRow(RowAction.Add, row["GroupDebtorCode"].ToString(),
                                        row["DocType"].ToString(), row["DocNo"].ToString(), Convert.ToDateTime(row["DocDate"]),
                                        1.0m, row["DisplayTerm"].ToString(), overdueAging, Convert.ToDecimal(row["Outstanding"]));
            }
            foreach (DataRow row in myUploadCreditorAgingDataSet.Tables["Detail"].Rows)
            {
                // get overdue aging
                int overdueAging = 0;
                for (int i = 0; i < 12; i++)
                {
                    if (row["Aging" + i.ToString()] != DBNull.Value)
                    {
                        break;
                    }
                    else
                    {
                        overdueAging = i + 1;
                    }
                }

                listWriter.AddAgeDtlRow(RowAction.Add, row["GroupCreditorCode"].ToString(),
                                        row["DocType"].ToString(), row["DocNo"].ToString(), Convert.ToDateTime(row["DocDate"]),
                                        1.0m, row["DisplayTerm"].ToString(), overdueAging, Convert.ToDecimal(row["Outstanding"]));
            }

            // The PDCheque list gets only delete rows, one per post-dated cheque payment, keyed by
            // account group code and document number.
            listWriter = syncFileWriter.AddList(DBSyncFile.Table.PDCheque);
            foreach (DataRow row in myUploadDebtorAgingDataSet.Tables["PostDatedChequePayment"].Rows)
            {
                listWriter.AddDeletePDChequeRow(row["GroupDebtorCode"].ToString(), row["DocNo"].ToString());
            }
            foreach (DataRow row in myUploadCreditorAgingDataSet.Tables["PostDatedChequePayment"].Rows)
            {
                listWriter.AddDeletePDChequeRow(row["GroupCreditorCode"].ToString(), row["DocNo"].ToString());
            }
        }

        /// <summary>
        /// Writes one stock status row per SubDetail row, all as Add rows, since a smart sync
        /// empties StockStat first.
        /// </summary>
        private void CreateStockStatusFile(SyncFileWriter syncFileWriter)
        {
            ListWriter listWriter = syncFileWriter.AddList(DBSyncFile.Table.StockStat);
            foreach (DataRow row in myUploadStockStatusDataSet.Tables["SubDetail"].Rows)
            {
                // The quantity column is chosen by the row's type, so type "SO" reads SOQty. Sales
                // order quantities are negated, and the type is sent as its first character only.
                decimal qty = Convert.ToDecimal(row[row["Type"].ToString() + "Qty"]);
                if (row["Type"].ToString() == "SO") qty = -qty;
                // The delivery date is sent as text in day/month/year form with a 24-hour time.
                listWriter.AddStockStatusRow(RowAction.Add, row["ItemCode"].ToString(), SubString(row["Type"].ToString(), 1), row["DocNo"].ToString(), Convert.ToDateTime(row["DocDate"]),
                                                row["AccNo"].ToString(), Convert.ToDateTime(row["DeliveryDate"]).ToString("dd/MM/yyyy HH:mm:ss"), qty);
            }
        }

        private void CreateRegistrySyncFile(bool isFullSync, SyncFileWriter syncFileWriter)
        {
            ListWriter listWriter = syncFileWriter.AddList(DBSyncFile.Table.Registry);
            foreach (DataRow row in myUploadDataSet.Tables[RegistryTableName].Rows)
            {
                // A full sync adds entries to the empty database; a smart sync updates the
                // existing ones.
                RowAction rowAction = isFullSync ? RowAction.Add : RowAction.Update;

                listWriter.AddRegistryRow(rowAction, Convert.ToInt64(row["ID"]), Convert.ToInt64(row["Type"]), row["Value"].ToString());
            }
        }

        private void CreateCurrencySyncFile(SyncFileWriter syncFileWriter)
        {
            ListWriter listWriter = syncFileWriter.AddList(DBSyncFile.Table.Currency);
            // Always Add rows; a smart sync empties the table first with AddDeleteAll.
            foreach (DataRow row in myUploadDataSet.Tables[CurrencyTableName].Rows)
            {
                listWriter.AddCurrencyRow(RowAction.Add, row["CurrencyCode"].ToString(), row["CurrencyWord"].ToString(), row["CurrencySymbol"].ToString(),
                                        Convert.ToDecimal(row["BankBuyRate"]));
            }
        }

        private void CreateTermsSyncFile(SyncFileWriter syncFileWriter)
        {
            ListWriter listWriter = syncFileWriter.AddList(DBSyncFile.Table.Terms);
            foreach (DataRow row in myUploadDataSet.Tables[TermsTableName].Rows)
            {
                listWriter.AddTermsRow(RowAction.Add, row["DisplayTerm"].ToString());
            }
        }

        /// <summary>
        /// Returns the first length characters, or the whole string when it is shorter. ("RETAIL",
        /// 1) gives "R" and ("AB", 40) gives "AB"; a null string throws.
        /// </summary>
        private string SubString(string s, int length)
        {
            if (s.Length >= length)
            {
                return s.Substring(0, length);
            }
            else if (s.Length < length)
            {
                return s;
            }
            return "";
        }

        #endregion Public Methods

        //-------------------------------------------------------------------------------------	
        #region Local Methods

        private DatabaseInfo LoadDatabaseInfo()
        {
            // Expects exactly six strings, in the order DB path, company name, profile key,
            // remark, SyncID and device ID. Any other count marks the result with DeviceID "Error"
            // and leaves the other fields unset.
            ArrayList results = GetDatabaseInfo();
            DatabaseInfo dbInfo = new DatabaseInfo();
            if (results == null || results.Count != 6)
            {
                dbInfo.DeviceID = "Error";
            }
            else
            {
                dbInfo.DBPath = results[0].ToString();
                dbInfo.CompanyName = results[1].ToString();
                dbInfo.ProfileKey = results[2].ToString();
                dbInfo.Remark = results[3].ToString();
                dbInfo.SyncID = results[4].ToString();
                dbInfo.DeviceID = results[5].ToString();
            }

            Object folder = null;

            // The program folder is read from the device registry through the RAPI registry
            // classes, with a fixed default when the key or the value is missing.
            using (CERegistryKey registryKey = CERegistry.LocalMachine.OpenSubKey(@"\SOFTWARE\CYDETOR Software\Pocket TelroNex 1.0"))
            {
                if (registryKey != null)
                {
                    folder = registryKey.GetValue("ProgramFolder");
                }
                if (folder != null)
                {
                    dbInfo.ProgramFolder = folder.ToString();
                }
                else
                {
                    dbInfo.ProgramFolder = @"\Program Files\Pocket TelroNex";
                }
            }

            return dbInfo;
        }

        private ArrayList GetDatabaseInfo()
        {
            // GetDatabaseInfo passes empty input.
            return RapiInvoke("GetDatabaseInfo", new byte[0]);
        }

        private byte[] SimpleRapiInvoke(string functionName, byte[] inputData)
        {
            byte[] output;
            // Every device call goes through the one DLL named by SyncFileRapiDllFileName; output
            // is whatever bytes the routine returns.
            myRapi.Invoke(SyncFileRapiDllFileName, functionName, inputData, out output);
            return output;
        }

        private ArrayList RapiInvoke(string functionName, byte[] inputData)
        {
            byte[] output = SimpleRapiInvoke(functionName, inputData);
            // The ASCII reply is split at NUL characters.
            string str = new ASCIIEncoding().GetString(output);

            ArrayList stringOutput = new ArrayList();
            string tmpStr = "";
            // Text after the last NUL is dropped, and adjacent NULs yield empty strings, so
            // "a\0\0b\0c" gives "a", "", "b". The count LoadDatabaseInfo checks therefore depends
            // on exact termination.
            foreach (char c in str)
            {
                if (c != 0)
                {
                    tmpStr += ((char)c);
                }
                else
                {
                    stringOutput.Add(tmpStr);
                    tmpStr = "";
                }
            }
            return stringOutput;
        }

        /// <summary>
        /// Get keys file from database
        /// </summary>
        /// <param name="dbfilePath">
        /// Database path for pocket pc
        /// </param>
        public ArrayList GetKeysFileList(string dbfilePath)
        {
            // The path is trimmed of trailing spaces and NUL-terminated before it is sent to
            // GetKeys.
            byte[] stringInput = new ASCIIEncoding().GetBytes(dbfilePath.TrimEnd() + "\0");

            ArrayList result = RapiInvoke("GetKeys", stringInput);
            return result;
        }

        /// <summary>
        /// Supplies the ten bytes placed at the end of the key code in
        /// EncodePocketTelroNexControlCode.
        /// </summary>
        private byte[] BuildModuleControllerSecretKey()
        {
            int idx = 0;
            byte[] result = new byte[10];
            result[idx++] = System.Convert.ToByte(0);
            result[idx++] = System.Convert.ToByte(0);
            result[idx++] = System.Convert.ToByte(0);
            result[idx++] = System.Convert.ToByte(0);
            result[idx++] = System.Convert.ToByte(0);
            result[idx++] = System.Convert.ToByte(0);
            result[idx++] = System.Convert.ToByte(0);
            result[idx++] = System.Convert.ToByte(0);
            result[idx++] = System.Convert.ToByte(0);
            result[idx] = System.Convert.ToByte(0);

            return result;
        }

        /// <summary>
        /// Builds the entry 14 string from three parts: bytes 0 and 1 carry the control word, then
        /// one byte per company name character, then the ten bytes from
        /// BuildModuleControllerSecretKey. The result is a hex prefix of the first two bytes
        /// followed by the uppercase MD5 of the whole array.
        /// </summary>
        private string EncodePocketTelroNexControlCode(UInt32 controlWord)
        {
            // Convert Company Name into Code
            // 1. Make byte to each of character
            // 2. Add each character to the previous character
            // 3. Covert to string
            string companyName = Settings.GeneralSetting.GetOrCreate(myDBSetting).CompanyProfile.CompanyName.ToString();

            byte[] targetNameB = new byte[companyName.Length];
            ASCIIEncoding myAscii = new ASCIIEncoding();
            for (int i = 0; i < companyName.Length; i++)
            {
                // Each character's byte is added to the previous character's own byte, not to the
                // running sum, wrapping at 256, so "AB" gives 65, then 131. ASCIIEncoding turns
                // non-ASCII characters into '?'.
                byte tmp = myAscii.GetBytes(new char[] { companyName[i] })[0];
                if (i > 0)
                {
                    byte prev = myAscii.GetBytes(new char[] { companyName[i - 1] })[0];
                    tmp = (byte)(tmp + prev);
                }
                targetNameB[i] = tmp;
            }

            // Translate Control Word
            UInt32 quotation = controlWord & 0xFF;
            // The low 8 bits go to byte 0 and the rest, shifted down by 8, to byte 1, so 0x0312
            // gives 0x12 and 0x03. ToByte throws OverflowException if the word needs more than 16
            // bits.
            UInt32 salesOrder = controlWord >> 8;
            byte quoatationB = System.Convert.ToByte(quotation);
            byte salesOrderB = System.Convert.ToByte(salesOrder);
            // Length is two control bytes plus the name length plus ten, so a 5-character name
            // gives 17 bytes.
            byte[] keyCode = new byte[targetNameB.Length + 2 + 10];
            keyCode[0] = quoatationB;
            keyCode[1] = salesOrderB;
            for (int i = 0; i < targetNameB.Length; i++)
            {
                keyCode[i + 2] = targetNameB[i];
            }
            byte[] bsecretKey = BuildModuleControllerSecretKey();
            for (int i = 0; i < 10; i++)
            {
                keyCode[keyCode.Length - 10 + i] = bsecretKey[i];
            }

            // The array always has at least 12 bytes, so ByteToHex yields four lowercase hex
            // digits; MD5 adds 32 uppercase ones, for 36 characters in all.
            string result = ByteToHex(keyCode);
            result += MDString(keyCode);
            return result;
        }

        /// <summary>
        /// Returns the hex of the first byte, plus the second when the array has more than two
        /// bytes, so {0x12, 0x03, ...} gives "1203".
        /// </summary>
        private string ByteToHex(byte[] s)
        {
            if (s.Length == 0) return "";
            string result = s[0].ToString("x2");
            if (s.Length > 2)
            {
                result += s[1].ToString("x2");
            }
            return result;
        }

        private string MDString(byte[] s)
        {
            // The 16-byte MD5 hash is rendered as 32 hex digits and upper-cased at the end.
            MD5 md5 = MD5.Create();
            byte[] list = md5.ComputeHash(s);

            string result = "";
            foreach (byte b in list)
            {
                result += b.ToString("x2");
            }

            return result.ToUpper();
        }

        #endregion Local Methods
    }
    //-------------------------------------------------------------------------------------
}
