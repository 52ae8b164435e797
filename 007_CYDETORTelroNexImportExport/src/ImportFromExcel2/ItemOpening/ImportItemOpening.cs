/*
 * Imports item opening balances from a spreadsheet into SQL Server, along with batch details and
 * serial number ranges. Create builds the SQL subclass, sets the database and the required
 * ItemCode field, builds the import table from the column field list, and loads foreign key data.
 * Process loads existing openings, UOMs and serial transactions, and fills a missing UOM and cost
 * from the item's UOM data. It then copies rows into a master table, where UpdateDataSet validates
 * each row and marks duplicates. Save writes each non-error row through the item opening data
 * access, reconciles its serial rows, and then updates the batch record.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.ItemOpening
{
    public class ImportItemOpening : ImportMaster
    {
        protected const string DEFAULTITEMOPENINGTABLE = "DefaultItemOpening";
        protected const string ITEMOPENINGTABLENAME = "ItemOpening";
        protected const string SERIALNOTRANSTABLENAME = "SerialNoTrans";
                
        /// <summary>
        /// Rebuilt by LoadItemOpeningTable on each Process run. The table properties below read
        /// from it, so it must be loaded before they are used.
        /// </summary>
        protected DataSet myDBItemOpeningDataSet;        

        /// <summary>
        /// Return Import Item Opening Table
        /// </summary>
        public DataTable ImportItemOpeningTable
        {
            get { return myMasterTable; }
        }

        /// <summary>
        /// Return Default Item Opening Table
        /// </summary>
        public DataTable DefaultItemOpeningTable
        {
            get { return myDBItemOpeningDataSet.Tables[DEFAULTITEMOPENINGTABLE]; }
        }

        /// <summary>
        /// Return Item Opening Table
        /// </summary>
        public DataTable ItemOpeningTable
        {
            get { return myDBItemOpeningDataSet.Tables[ITEMOPENINGTABLENAME]; }
        }

        /// <summary>
        /// Return ItemUOM Table
        /// </summary>
        public DataTable UOMTable
        {
            get { return myDBItemOpeningDataSet.Tables[ITEMUOMTABLENAME]; }
        }

        /// <summary>
        /// Return SerialNoTrans Table
        /// </summary>
        public DataTable SerialNoTransTable
        {
            get { return myDBItemOpeningDataSet.Tables[SERIALNOTRANSTABLENAME]; }
        }
        
        public static ImportItemOpening Create(DBSetting dbSetting)
        {
            // myDBSetting must be assigned before CreateInternalTable, because LoadTableScheme
            // reads the schema through it. Foreign key data is loaded last.
            ImportItemOpening import = null;
            // Only the SQL server type gets an instance; any other type goes to the
            // server-type-not-supported call.
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                import = new ImportItemOpeningSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            import.myDBSetting = dbSetting;
            import.myFieldMustHave = new string[] {"ITEMCODE" };

            import.CreateInternalTable();
            import.LoadFKDataSet();
            return import;
        }
      
        internal ImportItemOpening()
        {
            // Every field allows null and has no default, so empty spreadsheet cells stay null.
            // Required values are checked later in UpdateDataSet.
            ColumnField[] itemOpeningCols = new ColumnField[]
            {               
                new StringField("ItemCode", true, null),
                new DateTimeField("DocDate", true, null),
                new StringField(LOCATIONTABLENAME, true, null),                 
                new StringField("BatchNo", true, null),
                new StringField("BatchDescription", true, null),
                new DateTimeField("BatchManufacturedDate", true, null),
                new DateTimeField("BatchExpiryDate", true, null),
                new DateTimeField("BatchLastSaleDate", true, null),                
                new StringField("UOM", true, null),
                new DecimalField("Qty", true, null),
                new DecimalField("Cost", true, null),
                new StringField("SerialNo", true, null),
                new StringField("Remarks", true, null),                
                new Int32Field("RowNo", true, null)
             };
            myFields.AddRange(itemOpeningCols);
        }

        private void CreateInternalTable()
        {
            DataSet ds = LoadTableScheme();

            // The import table is rebuilt from myFields in declared order. Only string columns
            // take a length from the loaded schema; the others take just their type.
            myImportTable = new DataTable();

            foreach (ColumnField f in myFields)
            {
                myImportTable.Columns.Add(AddColumn(f.Name, f.Type, f.AllowNull, f.DefaultValue));
                if (f.Type == typeof(string)) SetFieldsLength(ds, f);                
            }            
        }

        protected override bool Process()
        {
            LoadItemOpeningTable();

            // When the spreadsheet has no UOM column, each row gets its item's base UOM, meaning
            // the UOMTable row whose UOM equals BaseUOM. An item without such a row keeps a null
            // UOM, which is in the required list checked in UpdateDataSet.
            if (!IsUOMPresent)
            {
                foreach (DataRow row in myImportTable.Rows)
                {
                    string itemCode = CYDETOR.Misc.StringHelper.ToSingleQuoteString(row["ItemCode"].ToString());
                    DataRow[] foundUOM = UOMTable.Select(string.Format("ItemCode = '{0}' AND UOM=BaseUOM", itemCode));
                    if (foundUOM.Length != 0)
                    {
                        row["UOM"] = foundUOM[0]["UOM"];
                    }
                }
            }

            // This runs after the UOM fill, so a defaulted UOM is used for the cost lookup. Find
            // takes ItemCode then UOM, so UOMTable needs a two-column primary key in that order.
            // An unmatched pair leaves Cost null.
            if (!IsCostPresent)
            {
                foreach (DataRow row in myImportTable.Rows) 
                {
                    string itemCode = row["ItemCode"].ToString();
                    string uom = row["UOM"].ToString();
                    DataRow foundUOM = UOMTable.Rows.Find(new object[]{itemCode, uom });                    
                    if (foundUOM != null) 
                    {
                        row["Cost"] = foundUOM["Cost"];
                    }
                }
            }

            InsertIntoDataSet(); 
            
            // Process returns true only when myMasterTable holds rows after InsertIntoDataSet.
            if (myMasterTable.Rows.Count > 0)
            {
                return true; 
            }

            return false;
        }

        /// <summary>
        /// Create New Table and copy important data from myImportTable
        /// </summary>
        protected override void AssignIntoTable()
        {            
            // Cloning copies the default opening schema's columns with no rows. Nulls are then
            // allowed and the info columns are added before any row is inserted.
            myMasterTable = DefaultItemOpeningTable.Clone();
            SetColumnAllowNull(myMasterTable);
            AddInfoColumnToMasterTable();

            foreach (DataRow rCurrent in myImportTable.Rows)
            {
                InsertIntoTable(rCurrent);
            }      
        }

        private void InsertIntoTable(DataRow rCurrent)
        {   
            DataRow rNew = myMasterTable.NewRow();

            string[] arrCol = new string[]{
                "ItemCode","DocDate",LOCATIONTABLENAME,"BatchNo","BatchDescription","BatchManufacturedDate","BatchExpiryDate","BatchLastSaleDate","UOM","Qty","Cost","SerialNo","Remarks","RowNo"
            };

            //Assigned Correct DataType and Column Length
            AssignCorrectDataTypeAndColumnLength(rCurrent, rNew, myMasterTable, arrCol);
            // Each row is validated before it is added, so its status is already set when it
            // enters the master table.
            UpdateDataSet(rNew);            
            myMasterTable.Rows.Add(rNew);
        }

        /// <summary>
        /// Check Item Opening Data
        /// </summary>
        /// <param name="rCurrent"></param>
        public override void UpdateDataSet(DataRow rCurrent)
        {
            // isValid is passed by ref through each check below. isInserted stays true unless an
            // OverWrite match is found.
            bool isValid = true;            
            bool isInserted = true;            

            //Reset
            if (rCurrent["StatusDesc"] != DBNull.Value && rCurrent["StatusDesc"].ToString().Length != 0) rCurrent["StatusDesc"] = DBNull.Value;
            
            //Check Column Data
            string[] arrMasColCheck = new string[] 
            {
                "ItemCodeExist", "UOM", "LocationForeignKey"                   
            };
            CheckMasterColumns(arrMasColCheck, rCurrent, ref isValid);

            //Check Master Required Data
            string[] masRequiredCheck = new string[]{
               "ItemCode","DocDate","UOM"
            };            
            CheckRequiredColumn(masRequiredCheck, rCurrent, ref isValid);

            //Check Max Length
            string[] arrMasColLength = new string[]{               
              "ITEMCODE","LOCATION","BATCHNO","BATCHDESCRIPTION" ,"UOM","SERIALNO", "REMARKS"
            };
            CheckMasterStringLength(arrMasColLength, rCurrent, ref isValid);

            //Check Duplicate                
            string filter = "ItemCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rCurrent["ItemCode"].ToString()) +                
                "' AND Uom = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rCurrent["UOM"].ToString()) + 
                "' AND Location ='" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rCurrent[LOCATIONTABLENAME].ToString()) + "'"; 

            // The duplicate key is item code, UOM, location and batch. A blank batch matches only
            // rows whose BatchNo is null.
            if (rCurrent["BatchNo"].ToString().Length > 0)
            {
                filter += " AND BatchNo = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rCurrent["BatchNo"].ToString()) + "'";
            }
            else 
            {
                filter += " AND BatchNo IS NULL ";
            }

            // Example: ItemCode A1, UOM PCS, location HQ and no batch give ItemCode = 'A1' AND Uom
            // = 'PCS' AND Location ='HQ' AND BatchNo IS NULL. The location is used as given,
            // without the main-location default that Save applies to blank values.
            DataRow[] r = ItemOpeningTable.Select(filter);
            // A match clears isInserted only under OverWrite. Under any other DuplicateAction an
            // existing opening leaves the row marked as inserted.
            if (r.Length != 0 && DuplicateAction == "OverWrite")
            {
                isInserted = false;
            }

            UpdateStatus(rCurrent, isValid, isInserted);
        }

        protected override bool Save()
        {   
            bool isSuccess = true;
            ItemOpeningDataAccess ioda = ItemOpeningDataAccess.Create(myDBSetting);            
            ItemOpeningCriteria criteria = new ItemOpeningCriteria();
            // Rows are handled in ascending ItemCode order, one row per pass.
            DataRow[] arrRow = ImportItemOpeningTable.Select("", "ItemCode ASC");
            // The registry supplies a new TransKey for each serial row created below.
            DBRegistry registry = DBRegistry.Create(myDBSetting);
                        
            foreach (DataRow row in arrRow)
            {
                // Rows whose status equals the localized error code are skipped. Every row
                // reaching the try therefore ends up with a non-null newOpening.
                if (row["Status"].ToString() == Localizer.GetString(ImportExportStringId.Code_Error)) 
                    continue;

                try
                {                    
                    // From and To are the same code, so the range filter loads the openings of
                    // this one item.
                    criteria.ItemCodeFilter.From = row["ItemCode"].ToString();
                    criteria.ItemCodeFilter.To = row["ItemCode"].ToString();
                    criteria.ItemCodeFilter.Type = FilterType.ByRange;

                    ItemOpeningEntities opening = ioda.LoadItemOpening(criteria);
                    opening.AutoCorrectSequence = true;                                        

                    ItemOpeningEntity newOpening = null;
                    // Expand always adds a new opening record. Any other DuplicateAction updates
                    // the first existing record matching item, UOM, location and batch, or adds
                    // one when none matches.
                    if (this.DuplicateAction == "Expand")
                    {
                        if (row["Status"].ToString() != Localizer.GetString(ImportExportStringId.Code_Error))
                        {
                            newOpening = opening.NewItemOpening();
                            newOpening.ItemCode = row["ItemCode"].ToString();
                            newOpening.OpeningDate = CYDETOR.Data.Convert.ToDateTime(row["DocDate"]);
                            // A blank or whitespace-only location falls back to the current user's
                            // main location.
                            newOpening.Location = row[LOCATIONTABLENAME].ToString().TrimEnd().Length == 0 ? UserAuthentication.GetOrCreate(myDBSetting).MainLocation : row[LOCATIONTABLENAME].ToString();
                            newOpening.Uom = row["UOM"].ToString();
                            // BatchNo is set only when one is given, so a blank cell leaves the
                            // record's BatchNo as it was.
                            if (row["BatchNo"].ToString().Length > 0)
                            {
                                newOpening.BatchNo = row["BatchNo"].ToString();
                            }
                            newOpening.Qty = CYDETOR.Data.Convert.ToDecimal(row["Qty"]);
                            newOpening.Cost = CYDETOR.Data.Convert.ToDecimal(row["Cost"]);
                        }
                    }
                    else
                    {
                        if (row["Status"].ToString() != Localizer.GetString(ImportExportStringId.Code_Error))
                        {
                            // The match applies the same main-location default as the assignments
                            // below, so a blank spreadsheet location finds records stored at the
                            // main location.
                            string filter = "ItemCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(row["ItemCode"].ToString()) +
                                "' AND UOM = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(row["UOM"].ToString()) +
                                "' AND Location = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(row[LOCATIONTABLENAME].ToString().TrimEnd().Length == 0 ? UserAuthentication.GetOrCreate(myDBSetting).MainLocation : row[LOCATIONTABLENAME].ToString()) + "'";
                            if (row["BatchNo"].ToString().Length > 0)
                            {
                                filter += " AND BatchNo = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(row["BatchNo"].ToString()) + "'";
                            }
                            else
                            {
                                filter += " AND BatchNo IS NULL ";
                            }

                            DataRow[] arr = opening.ItemOpeningTable.Select(filter);
                            if (arr.Length != 0)
                            {
                                // Wrapping the found row makes the assignments below edit that
                                // existing record in place.
                                newOpening = new ItemOpeningEntity(arr[0], opening.Data, myDBSetting);
                            }

                            if (newOpening == null)
                            {
                                newOpening = opening.NewItemOpening();                                
                            }
                            
                            newOpening.ItemCode = row["ItemCode"].ToString();
                            newOpening.OpeningDate = CYDETOR.Data.Convert.ToDateTime(row["DocDate"]);
                            newOpening.Location = row[LOCATIONTABLENAME].ToString().TrimEnd().Length == 0 ? UserAuthentication.GetOrCreate(myDBSetting).MainLocation : row[LOCATIONTABLENAME].ToString();
                            newOpening.Uom = row["UOM"].ToString();
                            if (row["BatchNo"].ToString().Length > 0)
                            {
                                newOpening.BatchNo = row["BatchNo"].ToString();
                            }
                            newOpening.Qty = CYDETOR.Data.Convert.ToDecimal(row["Qty"]);
                            newOpening.Cost = CYDETOR.Data.Convert.ToDecimal(row["Cost"]);
                        }                                               
                    }
                    
                    // Serial No
                    DataTable dtSerialNo = opening.ItemSerialNoTable;
                    // Found is a temporary marker on the loaded serial table: rows matched by a
                    // parsed range are set true. The column is removed again before the save.
                    dtSerialNo.Columns.Add(new DataColumn("Found", typeof(bool)));
                    if (row["SerialNo"].ToString().Trim().Length > 0)
                    {
                        SerialNumber2.SerialNumberHelper serialNoHelper = new SerialNumber2.SerialNumberHelper(myDBSetting);
                        DataTable tableParse = SerialNoTransTable.Clone();
                        // The serial text is parsed into ranges with FromSerialNo, ToSerialNo and
                        // Count, using an empty copy of the serial transaction table as the
                        // template.
                        DataTable serialNo = serialNoHelper.GenerateSerialNoListFromString(row["SerialNo"].ToString(), tableParse);
                        foreach (DataRow rSeri in serialNo.Rows)
                        {
                            // An existing row is reused only if it belongs to this opening's
                            // ItemOpeningKey, starts at the same FromSerialNo and has not been
                            // matched yet. Two ranges with the same start therefore map to two
                            // separate rows.
                            DataRow[] arr = dtSerialNo.Select(string.Format("FromSerialNo='{0}'", CYDETOR.Misc.StringHelper.ToSingleQuoteString(rSeri["FromSerialNo"].ToString())) + " AND Found IS NULL AND DtlKey=" + newOpening.Row["ItemOpeningKey"].ToString());                            
                            DataRow rSerialNo = null;
                            if (arr.Length == 0)
                            {
                                rSerialNo = dtSerialNo.NewRow();
                                // A new row gets a registry key, DocType OB (the type
                                // LoadSerialNoTable reads back), the opening's DocKey, its
                                // ItemOpeningKey as DtlKey, and a fresh Guid.
                                rSerialNo["TransKey"] = registry.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
                                rSerialNo["DocType"] = "OB";
                                rSerialNo["DocKey"] = CYDETOR.Data.Convert.ToInt64(newOpening.Row["DocKey"]);
                                rSerialNo["DtlKey"] = CYDETOR.Data.Convert.ToInt64(newOpening.Row["ItemOpeningKey"]);
                                rSerialNo["Guid"] = Guid.NewGuid();                                
                                dtSerialNo.Rows.Add(rSerialNo);
                            }
                            else
                            {
                                rSerialNo = arr[0];
                            }
                            rSerialNo["Remarks"] = row["Remarks"];
                            rSerialNo["FromSerialNo"] = rSeri["FromSerialNo"];
                            rSerialNo["ToSerialNo"] = rSeri["ToSerialNo"];
                            rSerialNo["Count"] = rSeri["Count"];                                                        
                            rSerialNo["Found"] = true;
                        }
                    }

                    // Delete Row
                    if (newOpening != null)
                    {
                        // AND binds tighter than OR, so this selects rows with Found false plus
                        // rows of this opening's DtlKey that no range matched. Only true is ever
                        // assigned to Found. A row with an empty SerialNo therefore deletes all
                        // serial rows of its opening.
                        foreach (DataRow rDel in dtSerialNo.Select("Found=false OR Found IS NULL AND DtlKey=" + newOpening.Row["ItemOpeningKey"].ToString()))
                        {
                            rDel.Delete();
                        }
                    }
                    // Removing Found before ioda.Save returns the serial table to its loaded
                    // columns.
                    dtSerialNo.Columns.Remove("Found");

                    // IsImported is set before the save and set back to false in the catch if an
                    // AppException is raised.
                    row["IsImported"] = true;
                    ioda.Save(opening);                    

                    // Batch
                    CYDETOR.TelroNex.Common.ItemBatchNo bn = CYDETOR.TelroNex.Common.ItemBatchNo.Create(myDBSetting);
                    // The batch record is loaded and updated only after the opening is saved, and
                    // only when a batch number is given.
                    if (row["Status"].ToString() != Localizer.GetString(ImportExportStringId.Code_Error) && row["BatchNo"].ToString().Length > 0)
                    {
                        bn.Load(row["ItemCode"].ToString());
                        // A primary key on ItemCode and BatchNo lets Find look the batch up by
                        // both values.
                        bn.ItemBatchTable.PrimaryKey = new DataColumn[] {
                            bn.ItemBatchTable.Columns["ItemCode"],                            
                            bn.ItemBatchTable.Columns["BatchNo"]};

                        DataRow foundBatch = bn.ItemBatchTable.Rows.Find(new object[]{
                            row["ItemCode"].ToString(), 
                            row["BatchNo"].ToString()});
                        if (foundBatch != null)
                        {
                            // A batch field is written when its column is visible or the cell has
                            // a value. A visible column with an empty cell overwrites the stored
                            // value with the empty cell.
                            if (CheckFieldVisible("BatchDesc") || row["BatchDescription"].ToString().Length > 0)
                            {
                                foundBatch["Description"] = row["BatchDescription"];
                            }

                            if (CheckFieldVisible("BatchManufacturedDate") || row["BatchManufacturedDate"].ToString().Length > 0)
                            {
                                foundBatch["ManufacturedDate"] = row["BatchManufacturedDate"];
                            }

                            if (CheckFieldVisible("BatchExpiryDate") || row["BatchExpiryDate"].ToString().Length > 0)
                            {
                                foundBatch["ExpiryDate"] = row["BatchExpiryDate"];
                            }

                            if (CheckFieldVisible("BatchLastSaleDate") || row["BatchLastSaleDate"].ToString().Length > 0)
                            {
                                foundBatch["LastSaleDate"] = row["BatchLastSaleDate"];
                            }
                        }
                        // bn.Save runs even when no matching batch row was found.
                        bn.Save();
                    }                
                }
                catch (CYDETOR.Application.AppException appExp)
                {
                    // Only AppException is caught per row, so the row keeps the message and the
                    // loop moves on. Any other exception leaves Save.
                    row["StatusDesc"] = appExp.Message;
                    row["IsImported"] = false;
                    isSuccess = false;
                }               
            }

            // CleanSuccessedRow runs over the whole import table after every row has been tried.
            // The result is false if any row raised an AppException.
            CleanSuccessedRow(ImportItemOpeningTable);            
           
            return isSuccess; 
        }

        /// <summary>
        /// Returns null here. ImportItemOpeningSQL overrides this and LoadItemOpeningTable with its
        /// SQL queries.
        /// </summary>
        protected virtual DataSet LoadTableScheme() 
        { 
            return null; 
        }

        protected virtual void LoadItemOpeningTable() 
        { 
        }        
    }

    internal class ImportItemOpeningSQL : ImportItemOpening
    {
        /// <summary>
        /// Loaded as schema only. The cross join with renamed batch and serial columns gives the
        /// default opening table one column set, which also supplies string lengths.
        /// </summary>
        private const string LoadDetfaultItemOpeningTable = @"SELECT ItemCode, DocDate, Location, BatchNo, UOM, Qty, Cost, ItemBatch.*, ItemSerialNo.* FROM ItemOpening, (SELECT Description AS BatchDescription, ManufacturedDate AS BatchManufacturedDate, ExpiryDate AS BatchExpiryDate, LastSaleDate AS BatchLastSaleDate FROM ItemBatch) ItemBatch, (SELECT SerialNumber AS SerialNo, Remarks FROM ItemSerialNo) ItemSerialNo";
        private const string LoadItemOpening_Table = "SELECT * FROM ItemOpening";
        /// <summary>
        /// Loads every item UOM with its item's BaseUOM, which the UOM and cost defaults in Process
        /// read.
        /// </summary>
        private const string LoadItemUOM_Table = @"SELECT A.ItemCode, A.UOM, A.Rate, A.Cost, B.BaseUOM FROM ItemUom A INNER JOIN Item B ON A.ItemCode=B.ItemCode";
        /// <summary>
        /// Only serial transactions of DocType OB are loaded, the type Save gives to new serial
        /// rows.
        /// </summary>
        private const string LoadSerialNoTable = "SELECT * FROM SerialNoTrans WHERE DocType='OB'";

        protected override DataSet LoadTableScheme()
        {
            DataSet ds = new DataSet();
            myDBSetting.LoadSchema(ds, DEFAULTITEMOPENINGTABLE, LoadDetfaultItemOpeningTable);
            return ds;        
        }

        protected override void LoadItemOpeningTable()
        {
            // A new data set is created on each call, so a repeated Process reads the current
            // database contents.
            myDBItemOpeningDataSet = new DataSet();  
            myDBSetting.LoadSchema(myDBItemOpeningDataSet, DEFAULTITEMOPENINGTABLE, LoadDetfaultItemOpeningTable);
            myDBSetting.LoadDataSet(myDBItemOpeningDataSet, ITEMOPENINGTABLENAME, LoadItemOpening_Table, true);
            myDBSetting.LoadDataSet(myDBItemOpeningDataSet, ITEMUOMTABLENAME, LoadItemUOM_Table, true);
            myDBSetting.LoadDataSet(myDBItemOpeningDataSet, SERIALNOTRANSTABLENAME, LoadSerialNoTable, true);
            myDBItemOpeningDataSet.Tables[ITEMOPENINGTABLENAME].DefaultView.Sort = "ItemCode";
        }

        protected override void AutoCreate(string tableName, string columnName, string createValue)
        {
            // SaveAutoCreate comes from the base class. The value is bound as a parameter, and
            // foreign key data is reloaded after the insert.
            string cmdSQL = string.Format(SaveAutoCreate, tableName, columnName);
            myDBSetting.ExecuteNonQuery(cmdSQL, new System.Data.SqlClient.SqlParameter("@value", createValue));

            //Reload DataSet
            LoadFKDataSet();
        }    
    }
}
