/*
 * Builds and serves item package documents as a Master/Detail DataSet pair. The static Create
 * picks the SQL subclass from the database setting and fills in the shared settings. Add, View and
 * Edit call the virtual LoadData hooks and wrap the result in an ItemPackageMaintainance in New,
 * View or Edit mode. Delete calls the virtual DeleteData hook. Report methods copy the two tables
 * into a DocumentReportDataSet linked on DocKey and, for listings, add sorting and a criteria
 * table. Audit methods turn master and detail row states into a headline and a change message for
 * AuditTrail.Log.
 */
using System;
using System.Data;
using System.Text;
using System.Drawing.Design;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controls;
using DevExpress.XtraEditors.Repository;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Application;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Scripting;

using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GeneralMaint;

namespace CYDETOR.TelroNex.Stock.ItemPackage
{
    #region ItemPackageMaintainanceCommand Class

    /// <summary>
    /// Base command for item package maintenance. Its data hooks return null or do nothing here, so
    /// a working instance is one of the subclasses built by Create.
    /// </summary>
    public class ItemPackageMaintainanceCommand
    {
        #region Constants
        /// <summary>
        /// Table names that loaded and report DataSets must use, since report preparation and
        /// auditing look tables up by these names.
        /// </summary>
        protected const string MasterTableName = "Master";
        protected const string DetailTableName = "Detail";

        #endregion

        #region Private Variable

        /// <summary>
        /// Filled only by Create; reports and audits pass it on to other objects.
        /// </summary>
        protected CYDETOR.Data.DBSetting myDBSetting;
        protected Form myInvokeFormOwner;
        private BasicReportOption myReportOption;

        #endregion

        #region Protected Variable
        protected FormItemPackageCmdDataTables myAllOtherFormDataTable;

        protected SearchFilter.Filter myPackageCodeFilter;
        protected System.Data.DataSet myItemPackageDataSet;

        /// <summary>
        /// These three are filled only by Create; GetColumnValue formats dates and numbers for
        /// audit messages through the first two.
        /// </summary>
        protected GeneralSetting myGeneralSetting;
        protected DecimalSetting myDecimalSetting;
        protected UserAuthentication myUserAuthentication;

        #endregion

        #region Protected Constructor
        /// <summary>
        /// Restores the user's saved report options. Any exception while loading or casting the
        /// stored object is caught, and the null check below then falls back to a fresh
        /// BasicReportOption.
        /// </summary>
        internal ItemPackageMaintainanceCommand()
        {
            myInvokeFormOwner = null;
            try
            {
                this.myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("ItemPackageMaintainance.setting");
            }
            catch
            {
            }
            if (this.myReportOption == null)
            {
                this.myReportOption = new BasicReportOption();
            }
        }
        #endregion

        #region Public Static

        /// <summary>
        /// Only DBServerType.SQL produces an instance, of ItemPackageMaintainanceCommandSql. Any
        /// other server type goes to ThrowServerTypeNotSupportedException. The settings and
        /// authentication objects come from GetOrCreate keyed by the same dbSetting.
        /// </summary>
        public static ItemPackageMaintainanceCommand Create(DBSetting dbSetting)
        {
            ItemPackageMaintainanceCommand res = null;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                res = new ItemPackageMaintainanceCommandSql();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            res.myDBSetting = dbSetting;
            res.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            res.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            res.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            return res;
        }

        #endregion

        #region Public

        /// <summary>
        /// Writes under the same setting name the constructor reads, so changes made through
        /// ReportOption are restored the next time a command is constructed.
        /// </summary>
        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(this.myReportOption, "ItemPackageMaintainance.setting");
        }
        #endregion

        #region Protected

        #region SQL String Declaration

        protected const string SaveMasterDataSQL = " SELECT * FROM Package";

        protected const string SaveDetailDataSQL = " SELECT * FROM PackageDtl";

        #endregion

        #region Delete SQL String Declaration
        protected const string DeleteMasterDataSQL = " DELETE FROM Package Where DocKey=@DocKey";
        protected const string DeleteDetailDataSQL = " DELETE FROM PackageDtl Where DocKey=@DocKey";
        #endregion
        #region LoadData Information
        public const string myMasterCommandSQL = @" Select * From Package Where DocKey = @DocKey ";
        public const string myDetailCommandSQL = @" Select * From PackageDtl Where DocKey = @DocKey ";
        public const string myMasterCommandPackageCodeSQL = @" Select * From Package Where PackageCode = @PackageCode ";
        /// <summary>
        /// Looks up details through the package code. Because of "top 1", if several packages share
        /// a code, the details of only one of them are returned.
        /// </summary>
        public const string myDetailCommandPackageCodeSQL = @" Select * From PackageDtl Where DocKey in (select top 1 DocKey From Package Where PackageCode = @PackageCode) ";
        #endregion
        #endregion

        #region Public Property

        public BasicReportOption ReportOption
        {
            get
            {
                return myReportOption;
            }
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public Form FormOwner
        {
            get { return myInvokeFormOwner; }
            set { myInvokeFormOwner = value; }
        }

        public FormItemPackageCmdDataTables AllOtherFormDataTable
        {
            get { return myAllOtherFormDataTable; }
            set { myAllOtherFormDataTable = value; }
        }

        public System.Data.DataSet dsItemPackage
        {
            get { return myItemPackageDataSet; }
        }

        /// <summary>
        /// Shared by every command instance and created on first access of DataSetUpdate.
        /// </summary>
        private static AsyncDataSetUpdate myDataSetUpdate;
        public static AsyncDataSetUpdate DataSetUpdate
        {
            get
            {
                if (myDataSetUpdate == null)
                {
                    myDataSetUpdate = new AsyncDataSetUpdate();
                }
                return myDataSetUpdate;
            }
        }

        #endregion

        #region Public Function

        #region Public Add New Row

        /// <summary>
        /// Calls LoadData with DocKey -1 to get the Master and Detail tables. It then adds one
        /// initialized master row and wraps the set in New mode. Before returning, it runs the
        /// document script's OnNewDocument method with ItemPackageEventArgs holding the new
        /// maintenance object.
        /// </summary>
        public ItemPackageMaintainance AddNewMasterRow()
        {
            //insert row during add new
            System.Data.DataSet ds = LoadData(-1);
            DataRow newRow = ds.Tables[MasterTableName].NewRow();
            InitNewMasterRow(newRow);
            ds.Tables[MasterTableName].Rows.Add(newRow);
            ItemPackageMaintainance Maint = new ItemPackageMaintainance(this, ds, Action.New);
            ItemPackageEventArgs arg = new ItemPackageEventArgs(Maint);
            Maint.ScriptObject.RunMethod("OnNewDocument", new Type[] { arg.GetType() }, new object[] { arg });
            return Maint;
        }

        /// <summary>
        /// Gives a new package a DocKey taken from the registry's GlobalUniqueKey counter. Text
        /// columns are set to empty strings, numeric totals and quantities to 0, and IsActive to
        /// the text form of true. These are set between BeginEdit and EndEdit so they are applied
        /// together.
        /// </summary>
        private void InitNewMasterRow(DataRow row)
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);            
            row.BeginEdit();
            row["DocKey"] = registry.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
            row["PackageCode"] = "";
            row["Description"] = "";
            row["UnitPrice"] = 0;
            row["LimitedQty"] = 0;
            row["SoldQty"] = 0;
            row["OpeningQty"] = 0;
            row["NetTotal"] = 0;
            row["PurchaseNetTotal"] = 0;
            row["IsActive"] = CYDETOR.Data.Convert.BooleanToText(true);

            row.EndEdit();
        }
        #endregion

        #region Public View
        public ItemPackageMaintainance View(long docKey)
        {
            System.Data.DataSet ds = LoadData(docKey);
            return InternalView(ds);
        }

        public ItemPackageMaintainance View(string docNo)
        {
            System.Data.DataSet ds = LoadData(docNo);
            return InternalView(ds);
        }

        /// <summary>
        /// Returns null when no master row was loaded, for example when the key or code does not
        /// exist, so callers of View must check for null.
        /// </summary>
        private ItemPackageMaintainance InternalView(System.Data.DataSet newDataSet)
        {
            if (newDataSet.Tables[MasterTableName].Rows.Count == 0)
                return null;
            return new ItemPackageMaintainance(this, newDataSet, Action.View);
        }
        #endregion

        #region Public Edit
        public ItemPackageMaintainance Edit(long dockey)
        {
            System.Data.DataSet ds = LoadData(dockey);
            return InternalEdit(ds);
        }

        public ItemPackageMaintainance Edit(string docno)
        {
            System.Data.DataSet ds = LoadData(docno);
            return InternalEdit(ds);
        }

        /// <summary>
        /// Same empty-master rule as InternalView; only the action mode differs.
        /// </summary>
        private ItemPackageMaintainance InternalEdit(System.Data.DataSet newDataSet)
        {
            if (newDataSet.Tables[MasterTableName].Rows.Count == 0)
                return null;
            return new ItemPackageMaintainance(this, newDataSet, Action.Edit);
        }
        #endregion

        #region Public Delete

        /// <summary>
        /// Deletes the packages one key at a time through DeleteData, in array order. An exception
        /// from one key ends the loop, and keys earlier in the array have already been passed to
        /// DeleteData.
        /// </summary>
        public void Delete(long[] docKeys)
        {
            for (int Index = 0; Index < docKeys.Length; Index++)
            {
                long docKey = docKeys[Index];
                DeleteData(docKey);
            }
        }
        #endregion

        #region Protected Update RowData
        /// <summary>
        /// Delegate type whose signature matches UpdateRowOtherDataTables.
        /// </summary>
        protected delegate void OnUpdateRowOtherDataTablesDelegate(DataTable datatable, System.Data.DataTable dataTableSource);

        /// <summary>
        /// Upserts the first row of dataTableSource into datatable by DocKey. A DocKey primary key
        /// is set if the table has none, because Rows.Find requires one. Only columns whose names
        /// exist in both tables are copied. Any exception, such as one from an empty source table,
        /// is caught and ignored.
        /// </summary>
        protected void UpdateRowOtherDataTables(DataTable datatable, DataTable dataTableSource)
        {
            if (datatable.PrimaryKey.Length == 0)
                datatable.PrimaryKey = new DataColumn[] { datatable.Columns["DocKey"] };
            try
            {
                DataRow drScrapNote = datatable.Rows.Find(dataTableSource.Rows[0]["DocKey"]);

                // No row with this DocKey exists yet, so a detached row is built here and added
                // after its columns are filled.
                if (drScrapNote == null)
                    drScrapNote = datatable.NewRow();

                foreach (System.Data.DataColumn col in drScrapNote.Table.Columns)
                {
                    int index = dataTableSource.Columns.IndexOf(col.ColumnName);
                    if (index >= 0)
                    {
                        drScrapNote[col] = dataTableSource.Rows[0][index];
                    }
                }

                // Ends the implicit edit that column assignments start on an attached row. A new
                // detached row stays Detached and is added below.
                drScrapNote.EndEdit();

                if (drScrapNote.RowState == DataRowState.Detached)
                {
                    datatable.Rows.Add(drScrapNote);
                }
            }
            catch
            {
            }
        }
        #endregion

        #region Virtual Function
        /// <summary>
        /// Base hooks return null or do nothing. AddNewMasterRow, View and Edit read Tables from
        /// the LoadData result, so a subclass must supply real data.
        /// </summary>
        public virtual System.Data.DataSet LoadData(long docKey)
        {
            return null;
        }

        public virtual System.Data.DataSet LoadData(string docNo)
        {
            return null;
        }

        protected virtual void DeleteData(long docKey)
        {
        }

        public virtual void LoadAllMasterData(string ColumnName, DataTable resultDataTable, bool isLoadSchema)
        {
        }

        internal virtual DataRow LoadItemUOMData(string itemCode, string UOM)
        {
            return null;
        }

        internal virtual void SaveData(ItemPackageMaintainance itemPackage, AuditTrail.EventType eventType)
        {
        }

        public virtual void AdvanceSearch(ItemPackageAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }

        public virtual void BasicSearch(ItemPackageCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }

        protected virtual void ValidateBarCode(string barCode, long packageDocKey)
        {
        }

        protected virtual System.Data.DataSet LoadReportData(long docKey)
        {
            return null;
        }

        /// <summary>
        /// Report type names for the document-style and listing-style item package reports.
        /// </summary>
        public const string DocumentStyleReportType = "Item Package Document";
        public const string ListingStyleReportType = "Item Package Listing";

        public virtual System.Data.DataTable GetAllPackage()
        {
            return null;
        }

        public virtual System.Data.DataTable GetPackageTransaction(string packageCode, string accNo)
        {
            return null;
        }

        public virtual System.Data.DataTable LoadItemPackageListing(ItemPackageListingCriteria itemPackageListingCriteria)
        {
            return null;
        }

        #region LoadItemUOMData
        protected const string LoadItemUOMDataSQL = @" SELECT A.ReOQty, A.Price, A.Rate, A.FOCLevel, A.FOCQty, A.Cost FROM ITEMUOM A WHERE A.ItemCode=@ItemCode AND A.UOM=@UOM";

        #endregion
        #endregion

        #region Report Method

        /// <summary>
        /// Gets the document report data through the LoadReportData hook, then prepares it like the
        /// other overloads.
        /// </summary>
        public object GetReportDataSource(long docKey)
        {
            DataSet dsReportData = LoadReportData(docKey);
            return this.PreparingReportDataSet(dsReportData);
        }

        public object GetReportDataSource(DataSet ds)
        {
            return this.PreparingReportDataSet(ds);
        }

        /// <summary>
        /// Listing variant of the report source. After preparing the set, it applies the criteria's
        /// sort and appends a one-row "Report Option" table that describes the criteria.
        /// </summary>
        public object GetReportDataSource(DataSet ds, ItemPackageListingCriteria criteria)
        {
            DocumentReportDataSet reportDataSet = this.PreparingReportDataSet(ds);

            // The copied table may already carry SortID from its source, so the column is added
            // only when it is missing. Without this check, adding it twice would throw.
            if (!reportDataSet.Tables[1].Columns.Contains("SortID"))
                reportDataSet.Tables[1].Columns.Add("SortID");            

            if (criteria != null)
            {
                // The first four sort options only set the sort order of Tables[0]'s default view.
                // For ItemCode, each row of Tables[1] instead gets its ItemCode copied into
                // SortID.
                if (criteria.SortBy == ListingSortByOption.PackageCode)
                {
                    reportDataSet.Tables[0].DefaultView.Sort = "PackageCode";
                }
                else if (criteria.SortBy == ListingSortByOption.ExpiryDate)
                {
                    reportDataSet.Tables[0].DefaultView.Sort = "ExpiryDate";
                }
                else if (criteria.SortBy == ListingSortByOption.SoldQty)
                {
                    reportDataSet.Tables[0].DefaultView.Sort = "SoldQty";
                }
                else if (criteria.SortBy == ListingSortByOption.PurchasedQty)
                {
                    reportDataSet.Tables[0].DefaultView.Sort = "PurchasedQty";
                }
                else if (criteria.SortBy == ListingSortByOption.ItemCode)
                {
                    foreach (DataRow drDetail in reportDataSet.Tables[1].Rows)
                    {
                        drDetail["SortID"] = drDetail["ItemCode"];
                    }
                }
            }

            // Always holds exactly one row. With no criteria it reads Criteria "Default criteria",
            // ShowCriteria "Yes" and SortBy PackageCode.
            DataTable dtReportOption = new DataTable("Report Option");
            dtReportOption.Columns.Add("Criteria", typeof(string));
            dtReportOption.Columns.Add("ShowCriteria", typeof(string));
            dtReportOption.Columns.Add("SortBy", typeof(string));
            if (criteria != null)
            {
                DataRow dr = dtReportOption.NewRow();
                dr["Criteria"] = criteria.ReadableText;
                // The boolean is stored as the text "Yes" or "No", because the column is typed
                // string.
                dr["ShowCriteria"] = (criteria.IsShowCriteria ? "Yes" : "No");
                dr["SortBy"] = criteria.SortBy;
                dtReportOption.Rows.Add(dr);
            }
            else
            {
                DataRow dr = dtReportOption.NewRow();
                dr["Criteria"] = "Default criteria";
                dr["ShowCriteria"] = "Yes";
                dr["SortBy"] = ListingSortByOption.PackageCode;
                dtReportOption.Rows.Add(dr);
            }
            reportDataSet.Tables.Add(dtReportOption);
            return reportDataSet;
        }

        /// <summary>
        /// Copies source Tables[0] and Tables[1] into a new DocumentReportDataSet. The relation
        /// looks them up as Master and Detail, so the source tables must carry those names. Copies
        /// are needed because a DataTable can belong to only one DataSet, and copying also leaves
        /// the source set untouched.
        /// </summary>
        private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {
            DocumentReportDataSet result = new DocumentReportDataSet(this.myDBSetting, "Item Package", "Item Package Master", "Item Package Detail");

            DataTable dtMaster = dsReportData.Tables[0];

            result.Tables.Add(dtMaster.Copy());

            DataTable dtDetail = dsReportData.Tables[1];

            result.Tables.Add(dtDetail.Copy());

            // Last argument false: the relation creates no constraints, so detail rows without a
            // matching master DocKey do not make this throw.
            DataRelation drMasterDetail = new DataRelation("MasterDetailRelation", result.Tables[MasterTableName].Columns["DocKey"], result.Tables[DetailTableName].Columns["DocKey"], false);
            result.Relations.Add(drMasterDetail);

            result.AddDefaultTables();

            return result;
        }

        /// <summary>
        /// Designer data comes from the LoadDesignReportData hook, which returns null in this base
        /// class.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            DataSet ds = LoadDesignReportData();

            return PreparingReportDataSet(ds);
        }

        public object GetListingReportDesignerDataSource(ItemPackageListingCriteria criteria)
        {
            DataSet ds = LoadDesignReportData();

            return GetReportDataSource(ds, criteria);
        }

        protected virtual System.Data.DataSet LoadDesignReportData()
        {
            return null;
        }
        #endregion

        #region Audit Trail

        /// <summary>
        /// Builds localized audit column maps for the master and detail tables. The true flag marks
        /// key columns: PackageCode for the master, ItemCode and UOM for the detail lines.
        /// BuildAuditLog returns the headline and fills message through ref, and both are passed to
        /// AuditTrail.Log.
        /// </summary>
        protected void PostAuditLog(DataSet ds, DBSetting newDBSetting, AuditTrail.EventType eventType)
        {
            AuditColumnMap masterColMap = new AuditColumnMap(Localizer.GetString(ItemPackageStringId.ItemPack), ds.Tables[MasterTableName]);
            masterColMap.AddColumn("PackageCode", Localizer.GetString(ItemPackageStringId.PackageCode), DocumentAuditTrail.ColumnType.String, true);
            masterColMap.AddColumn("Description", Localizer.GetString(ItemPackageStringId.Description), DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("ExpiryDate", Localizer.GetString(ItemPackageStringId.ExpiryDate), DocumentAuditTrail.ColumnType.Date);
            masterColMap.AddColumn("OpeningQty", Localizer.GetString(ItemPackageStringId.OpeningQty), DocumentAuditTrail.ColumnType.Quantity);
            masterColMap.AddColumn("LimitedQty", Localizer.GetString(ItemPackageStringId.LimitedQty), DocumentAuditTrail.ColumnType.Quantity);
            masterColMap.AddColumn("SoldQty", Localizer.GetString(ItemPackageStringId.SoldQty), DocumentAuditTrail.ColumnType.Quantity);
            masterColMap.AddColumn("IsActive", Localizer.GetString(ItemPackageStringId.Active), DocumentAuditTrail.ColumnType.Boolean);
            masterColMap.AddColumn("FurtherDescription", Localizer.GetString(ItemPackageStringId.FurtherDescription), DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("UserUOM", Localizer.GetString(ItemPackageStringId.UserUOM), DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("PurchasedQty", Localizer.GetString(ItemPackageStringId.PurchaseQty), DocumentAuditTrail.ColumnType.Quantity);

            AuditColumnMap detailColMap = new AuditColumnMap(Localizer.GetString(ItemPackageStringId.Detail), ds.Tables[DetailTableName]);
            detailColMap.AddColumn("ItemCode", Localizer.GetString(ItemPackageStringId.ItemCode), DocumentAuditTrail.ColumnType.String, true);
            detailColMap.AddColumn("UOM", Localizer.GetString(ItemPackageStringId.UOM) , DocumentAuditTrail.ColumnType.String, true);
            detailColMap.AddColumn("Description", Localizer.GetString(ItemPackageStringId.ItemDescription), DocumentAuditTrail.ColumnType.String);
            detailColMap.AddColumn("FurtherDescription", Localizer.GetString(ItemPackageStringId.ItemFurtherDescription), DocumentAuditTrail.ColumnType.String);
            detailColMap.AddColumn("Qty", Localizer.GetString(ItemPackageStringId.Quantity), DocumentAuditTrail.ColumnType.Quantity);
            detailColMap.AddColumn("UnitPrice", Localizer.GetString(ItemPackageStringId.UnitCost) , DocumentAuditTrail.ColumnType.Cost);
            detailColMap.AddColumn("SubTotal", Localizer.GetString(ItemPackageStringId.SubTotal), DocumentAuditTrail.ColumnType.Price);
            detailColMap.AddColumn("PrintOut", Localizer.GetString(ItemPackageStringId.Print), DocumentAuditTrail.ColumnType.Boolean);
            detailColMap.AddColumn("PurchasePrice", Localizer.GetString(ItemPackageStringId.PurchaseCost), DocumentAuditTrail.ColumnType.Cost);
            detailColMap.AddColumn("PurchaseSubTotal", Localizer.GetString(ItemPackageStringId.PurchaseSubTotal), DocumentAuditTrail.ColumnType.Price);

            string message = "";
            AuditTrail auditTrail = new AuditTrail(newDBSetting);
            string desc = BuildAuditLog(auditTrail, masterColMap, detailColMap, eventType, ref message);
            // "I1" is passed to AuditTrail.Log together with the package's DocKey. DocKey is read
            // through the Original version when the row is marked Deleted, since Current would
            // throw.
            DataRow auditMasterRow = ds.Tables[MasterTableName].Rows[0];
            AuditTrail.Log(newDBSetting, "I1", CYDETOR.Data.Convert.ToInt64(auditMasterRow["DocKey", auditMasterRow.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current]), eventType, desc, message);
        }

        /// <summary>
        /// Deleted master rows are read through their Original version, because Current is
        /// unavailable on deleted rows. The headline reads "New", "Edit" or "Delete", then the
        /// master display name and the package code. New leaves the message empty. Edit lists only
        /// changed master columns, then the detail changes. Delete lists every non-empty master
        /// value, then the detail rows. Any other event type returns an empty headline and message.
        /// </summary>
        private string BuildAuditLog(AuditTrail auditTrail, AuditColumnMap masterColMap, AuditColumnMap detailColMap, AuditTrail.EventType eventType, ref string message)
        {
            DataRowVersion version;
            
            DataRow masterRow = masterColMap.Table.Rows[0];
            if (masterRow.RowState == DataRowState.Deleted)
                version = DataRowVersion.Original;
            else
                version = DataRowVersion.Current;

            string invoiceCode = masterRow["PackageCode", version].ToString();
            string eventTypeName = "";
            StringBuilder messageBuilder = new StringBuilder();
            switch (eventType)
            {
                case AuditTrail.EventType.New:
                    eventTypeName = "New " + masterColMap.DisplayName + ": " + invoiceCode;
                    break;
                case AuditTrail.EventType.Edit:
                    eventTypeName = "Edit " + masterColMap.DisplayName + ": " + invoiceCode;

                    bool masterChangeDetected = false;
                    for (int colIndex = 0; colIndex < masterColMap.Count; colIndex++)
                    {
                        string s = GetEditColumnValue(auditTrail, masterColMap[colIndex], masterRow);
                        if (s.Length > 0)
                        {
                            messageBuilder.Append(s);
                            masterChangeDetected = true;
                        }
                    }
                    // Separates the master changes from the detail section only when at least one
                    // master column changed.
                    if (masterChangeDetected)
                        messageBuilder.Append(Environment.NewLine);

                    messageBuilder.Append(BuildAuditLogFromAuditColumnMap(auditTrail, detailColMap, eventType));
                    break;
                case AuditTrail.EventType.Delete:
                    eventTypeName = "Delete " + masterColMap.DisplayName + ": " + invoiceCode;
                    for (int colIndex = 0; colIndex < masterColMap.Count; colIndex++)
                    {
                        string s = GetColumnValue(masterColMap[colIndex], masterRow, version);
                        if (s.Length > 0)
                        {
                            messageBuilder.Append(s);
                        }
                    }
                    messageBuilder.Append(BuildAuditLogFromAuditColumnMap(auditTrail, detailColMap, eventType));
                    break;
            }

            message = messageBuilder.ToString();
            return eventTypeName;
        }

        /// <summary>
        /// Builds the detail part of the audit message. For Delete, every row is listed under a
        /// "Delete" header, with deleted rows read from Original values. For Edit, rows are handled
        /// by state: Unchanged and Detached rows are skipped, Added rows list their current values,
        /// Modified rows list only changed columns, and the remaining case, Deleted, lists original
        /// values.
        /// </summary>
        private String BuildAuditLogFromAuditColumnMap(AuditTrail auditTrail, AuditColumnMap columnMap, AuditTrail.EventType eventType)
        {
            string s;
            StringBuilder messageBuilder = new StringBuilder();
            if (eventType == AuditTrail.EventType.Delete)
            {
                foreach (DataRow row in columnMap.Table.Rows)
                {
                    messageBuilder.Append("Delete " + columnMap.DisplayName + Environment.NewLine);
                    for (int colIndex = 0; colIndex < columnMap.Count; colIndex++)
                    {
                        if (row.RowState == DataRowState.Deleted)
                            s = GetColumnValue(columnMap[colIndex], row, DataRowVersion.Original);
                        else
                            s = GetColumnValue(columnMap[colIndex], row);

                        if (s.Length > 0)
                        {
                            messageBuilder.Append(s);
                        }
                    }
                }
            }
            else if (eventType == AuditTrail.EventType.Edit)
            {
                foreach (DataRow row in columnMap.Table.Rows)
                {
                    // Skipped rows add nothing, so an edit that touched no detail line contributes
                    // an empty detail section.
                    if (row.RowState == DataRowState.Unchanged || row.RowState == DataRowState.Detached)
                        continue;
                    else if (row.RowState == DataRowState.Added)
                    {
                        messageBuilder.Append("Add " + columnMap.DisplayName + Environment.NewLine);
                        for (int colIndex = 0; colIndex < columnMap.Count; colIndex++)
                        {
                            s = GetColumnValue(columnMap[colIndex], row);
                            if (s.Length > 0)
                            {
                                messageBuilder.Append(s == null ? "" : s);
                            }
                        }
                        messageBuilder.Append(Environment.NewLine);
                    }
                    else if (row.RowState == DataRowState.Modified)
                    {
                        string rowLog;
                        string keyDesc = "";
                        // Joins the original key values into one row label. GetColumnValue returns
                        // "Text: value" followed by a line break, and the last two characters are
                        // cut so a two-character line break is dropped. Example: keys A100 and PCS
                        // give "Item Code: A100, UOM: PCS", with the display texts as localized.
                        // If a key value is empty, the ", " just added is removed again.
                        for (int colIndex = 0; colIndex < columnMap.Count; colIndex++)
                        {
                            if (columnMap[colIndex].IsKeyColumn)
                            {
                                if (keyDesc.Length > 0 && !keyDesc.EndsWith(", ")) keyDesc += ", ";
                                string sx = GetColumnValue(columnMap[colIndex], row, DataRowVersion.Original);

                                if (sx.Length >= 2)
                                    sx = sx.Substring(0, sx.Length - 2);
                                else if (sx.Length == 0 && keyDesc.Length >= 2)
                                    keyDesc = keyDesc.Substring(0, keyDesc.Length - 2);
                                keyDesc += sx;
                            }
                        }

                        // Without any key values, the header shows only the display name.
                        if (keyDesc.Length > 0)
                        {
                            rowLog = "Edit " + columnMap.DisplayName + ": " + keyDesc + Environment.NewLine;
                        }
                        else
                        {
                            rowLog = "Edit " + columnMap.DisplayName + Environment.NewLine;
                        }
                        bool changeDetected = false;
                        for (int colIndex = 0; colIndex < columnMap.Count; colIndex++)
                        {
                            s = GetEditColumnValue(auditTrail, columnMap[colIndex], row);
                            if (s.Length > 0)
                            {
                                rowLog += s;
                                changeDetected = true;
                            }
                        }
                        // A Modified row whose audited columns all compare equal adds nothing, so
                        // its header is not written.
                        if (changeDetected)
                            messageBuilder.Append(rowLog);
                    }
                    else
                    {

                        messageBuilder.Append("Delete " + columnMap.DisplayName + Environment.NewLine);
                        for (int colIndex = 0; colIndex < columnMap.Count; colIndex++)
                        {
                            s = GetColumnValue(columnMap[colIndex], row, DataRowVersion.Original);
                            if (s.Length > 0)
                            {
                                messageBuilder.Append(s == null ? "" : s);
                            }
                        }
                        messageBuilder.Append(Environment.NewLine);
                    }
                }
            }
            return messageBuilder.ToString();
        }

        #region Audit Trailer 

        private string GetColumnValue(AuditColumn col, DataRow row)
        {
            return GetColumnValue(col, row, DataRowVersion.Current);
        }

        /// <summary>
        /// Returns an empty string for DBNull and for empty text, so the caller leaves those
        /// columns out. Otherwise it formats the value by column type and returns "DisplayText:
        /// value" plus a line break. Example: a Boolean column whose stored text converts to true
        /// yields its display text followed by ": True".
        /// </summary>
        private string GetColumnValue(AuditColumn col, DataRow row, DataRowVersion version)
        {
            string value;
            string fieldName = col.Name;
            if (row[fieldName, version] == DBNull.Value)
                return "";

            string fieldDesc = col.DisplayText;
            switch (col.ColumnType)
            {
                case DocumentAuditTrail.ColumnType.Boolean:
                    value = CYDETOR.Data.Convert.TextToBoolean(row[fieldName, version]) ? "True" : "False";
                    break;
                case DocumentAuditTrail.ColumnType.Date:
                    // Dates, costs, sales prices and quantities follow the formats of the settings
                    // obtained in Create.
                    value = this.myGeneralSetting.FormatDate(CYDETOR.Data.Convert.ToDateTime(row[fieldName, version]));
                    break;
                case DocumentAuditTrail.ColumnType.Int32:
                    value = CYDETOR.Data.Convert.ToInt32(row[fieldName, version]).ToString();
                    break;
                case DocumentAuditTrail.ColumnType.String:
                    value = row[fieldName, version].ToString();
                    if (value.Length == 0) return "";
                    break;
                case DocumentAuditTrail.ColumnType.Cost:
                    value = this.myDecimalSetting.FormatCost(CYDETOR.Data.Convert.ToDecimal(row[fieldName, version]));
                    break;
                case DocumentAuditTrail.ColumnType.Price:
                    value = this.myDecimalSetting.FormatSalesPrice(CYDETOR.Data.Convert.ToDecimal(row[fieldName, version]));
                    break;
                case DocumentAuditTrail.ColumnType.Quantity:
                    value = this.myDecimalSetting.FormatQuantity(CYDETOR.Data.Convert.ToDecimal(row[fieldName, version]));
                    break;
                default:
                    value = row[fieldName, version].ToString();
                    if (value.Length == 0) return "";
                    break;
            }

            return fieldDesc + ": " + value + Environment.NewLine;
        }

        /// <summary>
        /// Delegates to the AuditTrail method for the column type, passing the row, field name and
        /// display text. Callers treat a non-empty result as a change. Column types not listed here
        /// return an empty string, so they never appear as edited.
        /// </summary>
        private string GetEditColumnValue(AuditTrail auditTrail, AuditColumn col, DataRow row)
        {
            string fieldName = col.Name;
            string fieldDesc = col.DisplayText;
            switch (col.ColumnType)
            {
                case DocumentAuditTrail.ColumnType.Boolean:
                    return auditTrail.GetAuditBoolean(row, fieldName, fieldDesc);
                case DocumentAuditTrail.ColumnType.Date:
                    return auditTrail.GetAuditDate(row, fieldName, fieldDesc);
                case DocumentAuditTrail.ColumnType.Int32:
                    return auditTrail.GetAuditInt32(row, fieldName, fieldDesc);
                case DocumentAuditTrail.ColumnType.String:
                    return auditTrail.GetAuditString(row, fieldName, fieldDesc);
                case DocumentAuditTrail.ColumnType.Cost:
                    return auditTrail.GetAuditCost(row, fieldName, fieldDesc);
                case DocumentAuditTrail.ColumnType.Price:
                    return auditTrail.GetAuditPrice(row, fieldName, fieldDesc);
                case DocumentAuditTrail.ColumnType.Quantity:
                    return auditTrail.GetAuditQuantity(row, fieldName, fieldDesc);
                default:
                    return "";
            }
        }

        #endregion
        #endregion

        #endregion
    }
    #endregion
}
