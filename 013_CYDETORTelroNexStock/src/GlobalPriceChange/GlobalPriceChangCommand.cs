/*
 * Creates, loads, saves and deletes price change records. Each record is one master row whose
 * Criteria and Data columns hold JSON text. Create picks the database-specific subclass and binds
 * the connection settings and the login. New, Edit and Delete then call the protected LoadData,
 * and Save calls SaveData, both supplied by that subclass. Save packs the entity's filter lists
 * and seventeen side tables into JSON before writing the master row, and the entity constructor
 * unpacks the same JSON, so table names and filter keys must match on both sides. After each
 * write, the shared DataSetUpdate is given the data set.
 */
using System;
using System.Data;
using System.Collections.Generic;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Data;
using CYDETOR.Application;

using Newtonsoft.Json;


namespace CYDETOR.TelroNex.Stock.GlobalPriceChange
{
    /// <summary>
    /// The virtual data members return null or do nothing in this base, so the public methods work
    /// only on a subclass such as the one Create makes.
    /// </summary>
    public class GlobalPriceChangCommand
    {
        protected DBSetting myDBSetting;
        protected UserAuthentication myUserAuthentication;

        /// <summary>
        /// Created on the first read of DataSetUpdate and then shared by every command instance,
        /// whatever its DBSetting.
        /// </summary>
        static AsyncDataSetUpdate myDataSetUpdate;
        public static AsyncDataSetUpdate DataSetUpdate
        {
            get {
                if (myDataSetUpdate == null)
                    myDataSetUpdate = new AsyncDataSetUpdate();
                return myDataSetUpdate;
            }
        }



        /// <summary>
        /// Only the SQL server type yields a command. Both fields are set here rather than in a
        /// constructor, so a command built without Create has them null.
        /// </summary>
        public static GlobalPriceChangCommand Create(DBSetting dbSetting)
        {
		GlobalPriceChangCommand command = null;

            if (dbSetting.ServerType == DBServerType.SQL)
                command = new GlobalPriceChangSQL();
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            command.myDBSetting = dbSetting;
            command.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            return command;
        }


        /// <summary>
        /// Builds an unsaved record: LoadData(-1) supplies the GlobalPriceChange columns, and a new
        /// row gets a key from the registry and both timestamps set to now. The user ID columns
        /// stay empty until Save fills them. The entity constructor reads Rows[0], so this relies
        /// on no stored record having DocKey -1. The row's Added state is what later makes Save
        /// stamp the creator.
        /// </summary>
        public GlobalPriceChangeEntity New()
        {
            DataSet ds = LoadData(-1);

            DataRow row = ds.Tables[0].NewRow();
            row["DocKey"] = DBRegistry.Create(myDBSetting).IncOne(new RegistryID.PrimaryKeyID.GlobalUniqueKey());
            row["LastModified"] = DateTime.Now;
            row["LastModifiedUserID"] = string.Empty;
            row["CreatedTimeStamp"] = DateTime.Now;
            row["CreatedUserID"] = string.Empty;



            ds.Tables[0].Rows.Add(row);
            return  new GlobalPriceChangeEntity(ds);
        }

        /// <summary>
        /// If no row has this key, the entity constructor fails when it reads the first row.
        /// </summary>
        public GlobalPriceChangeEntity Edit(long docKey)
        {
            return  new GlobalPriceChangeEntity(LoadData(docKey));
        }

        /// <summary>
        /// A key with no row returns without any write. The data set is loaded before the DELETE
        /// runs, so the set passed to DataSetUpdate still holds the deleted record's values.
        /// </summary>
        public void Delete(long docKey)
        {
            DataSet ds = LoadData(docKey);
            if (ds.Tables[0].Rows.Count == 0) return;

            myDBSetting.ExecuteNonQuery("DELETE FROM GlobalPriceChange WHERE DocKey=? ", docKey);
            DataSetUpdate.Update(myDBSetting, ds, AsyncDataSetUpdateAction.Delete);
        }

        public void Save(GlobalPriceChangeEntity entity)
        {

            // Each table is copied because the entity's tables already belong to entity.Ds, and a
            // DataTable can sit in only one DataSet; adding the originals to the new set would
            // throw. The names are reset to the ones the entity constructor looks up.
            DataTable itemTable = entity.ItemTable.Copy();
            itemTable.TableName = "ItemTable";
            DataTable itemGroupTable=entity.ItemGroupTable.Copy();
            itemGroupTable.TableName = "ItemGroupTable";
            DataTable itemTypeTable = entity.ItemTypeTable.Copy();
            itemTypeTable.TableName = "ItemTypeTable";
            DataTable globalPriceChangeTable = entity.GlobalPriceChangeTable.Copy();
            globalPriceChangeTable.TableName = "GlobalPriceChangeTable";
            DataTable priceCategoryTable = entity.PriceCategoryTable.Copy();
            priceCategoryTable.TableName = "PriceCategoryTable";
            DataTable debtorTable = entity.DebtorTable.Copy();
            debtorTable.TableName = "DebtorTable";
            DataTable creditorTable = entity.CreditorTable.Copy();
            creditorTable.TableName = "CreditorTable";
            DataTable currencyTable = entity.CurrencyTable.Copy();
            currencyTable.TableName = "CurrencyTable";
            DataTable locationTable = entity.LocationTable.Copy();
            locationTable.TableName = "LocationTable";
            DataTable memberTable = entity.MemberTable.Copy();
            memberTable.TableName = "MemberTable";
            DataTable updateGlobalPriceChangeTable = entity.UpdateGlobalPriceChangeTable.Copy();
            updateGlobalPriceChangeTable.TableName = "UpdateGlobalPriceChangeTable";
            DataTable updatePriceCategoryTable = entity.UpdatePriceCategoryTable.Copy();
            updatePriceCategoryTable.TableName = "UpdatePriceCategoryTable";
            DataTable updateDebtorTable = entity.UpdateDebtorTable.Copy();
            updateDebtorTable.TableName = "UpdateDebtorTable";
            DataTable updateCreditorTable = entity.UpdateCreditorTable.Copy();
            updateCreditorTable.TableName = "UpdateCreditorTable";
            DataTable updateCurrencyTable = entity.UpdateCurrencyTable.Copy();
            updateCurrencyTable.TableName = "UpdateCurrencyTable";
            DataTable updateLocationTable = entity.UpdateLocationTable.Copy();
            updateLocationTable.TableName = "UpdateLocationTable";
            DataTable updateMemberTable = entity.UpdateMemberTable.Copy();
            updateMemberTable.TableName = "UpdateMemberTable";



            // This set holds only the side tables, not the master row, and it is what gets
            // serialized into the Data column.
            DataSet ds=new DataSet();
            ds.Tables.Add(itemTable);
            ds.Tables.Add(itemGroupTable);
            ds.Tables.Add(itemTypeTable);
            ds.Tables.Add(globalPriceChangeTable);
            ds.Tables.Add(priceCategoryTable);
            ds.Tables.Add(debtorTable);
            ds.Tables.Add(creditorTable);
            ds.Tables.Add(currencyTable);
            ds.Tables.Add(locationTable);
            ds.Tables.Add(memberTable);
            ds.Tables.Add(updateGlobalPriceChangeTable);
            ds.Tables.Add(updatePriceCategoryTable);
            ds.Tables.Add(updateDebtorTable);
            ds.Tables.Add(updateCreditorTable);
            ds.Tables.Add(updateCurrencyTable);
            ds.Tables.Add(updateLocationTable);
            ds.Tables.Add(updateMemberTable);
            

            // Each non-empty filter becomes a list of strings under a fixed key; for example, an
            // item code filter holding A and B becomes ItemCode: [A, B]. The tax filter goes under
            // SalesTaxType. Empty filters add no key, and the entity constructor maps the same
            // five keys back.
            Dictionary<string, List<string>> criteriaDictionary=new Dictionary<string,List<string>>();
            if (entity.GlobalPriceChangeFormCriteria.ItemCodeFilter.Count > 0)
            {
                List<string> tmpFilterList = new List<string>();
                for (int i = 0; i < entity.GlobalPriceChangeFormCriteria.ItemCodeFilter.Count; i++)
                {
                    tmpFilterList.Add(entity.GlobalPriceChangeFormCriteria.ItemCodeFilter[i].ToString());
                }
                criteriaDictionary.Add("ItemCode", tmpFilterList);
            }
            if (entity.GlobalPriceChangeFormCriteria.ItemGroupFilter.Count > 0)
            {
                List<string> tmpFilterList = new List<string>();
                for (int i = 0; i < entity.GlobalPriceChangeFormCriteria.ItemGroupFilter.Count; i++)
                {
                    tmpFilterList.Add(entity.GlobalPriceChangeFormCriteria.ItemGroupFilter[i].ToString());
                }
                criteriaDictionary.Add("ItemGroup", tmpFilterList);
            }
            if (entity.GlobalPriceChangeFormCriteria.ItemTypeFilter.Count > 0)
            {
                List<string> tmpFilterList = new List<string>();
                for (int i = 0; i < entity.GlobalPriceChangeFormCriteria.ItemTypeFilter.Count; i++)
                {
                    tmpFilterList.Add(entity.GlobalPriceChangeFormCriteria.ItemTypeFilter[i].ToString());
                }
                criteriaDictionary.Add("ItemType", tmpFilterList);
            }
            if (entity.GlobalPriceChangeFormCriteria.TaxTypeFilter.Count > 0)
            {
                List<string> tmpFilterList = new List<string>();
                for (int i = 0; i < entity.GlobalPriceChangeFormCriteria.TaxTypeFilter.Count; i++)
                {
                    tmpFilterList.Add(entity.GlobalPriceChangeFormCriteria.TaxTypeFilter[i].ToString());
                }
                criteriaDictionary.Add("SalesTaxType", tmpFilterList);
            }
            if (entity.GlobalPriceChangeFormCriteria.PurchaseTaxTypeFilter.Count > 0)
            {
                List<string> tmpFilterList = new List<string>();
                for (int i = 0; i < entity.GlobalPriceChangeFormCriteria.PurchaseTaxTypeFilter.Count; i++)
                {
                    tmpFilterList.Add(entity.GlobalPriceChangeFormCriteria.PurchaseTaxTypeFilter[i].ToString());
                }
                criteriaDictionary.Add("PurchaseTaxType", tmpFilterList);
            }

            // Criteria stores the criteria object and the string dictionary together as one JSON
            // tuple. Both columns are written into the master row before SaveData, so they are
            // saved with it.
            entity.Criteria=JsonConvert.SerializeObject(new Tuple<GlobalPriceChangeFormCriteria, Dictionary<string, List<string>>>(entity.GlobalPriceChangeFormCriteria, criteriaDictionary));
            entity.Data = JsonConvert.SerializeObject(ds);

            entity.LastModified = DateTime.Now;
            entity.LastModifiedUserID = myUserAuthentication.LoginUserID;

            // Only a row still in the Added state, as made by New, gets the created stamp; an
            // existing record keeps its original creator.
            if (entity.MasterTable.Rows[0].RowState == DataRowState.Added)
            {
                entity.CreatedTimeStamp = DateTime.Now;
                entity.CreatedUserID = myUserAuthentication.LoginUserID;
            }
            // SaveData receives the entity's own data set, whose first table is the master table.
            SaveData(entity.Ds);
            DataSetUpdate.Update(myDBSetting, entity.Ds, AsyncDataSetUpdateAction.Update);
        }



        /// <summary>
        /// Base defaults: without an override of LoadData, New and Delete dereference a null data
        /// set and Edit passes null to the entity.
        /// </summary>
        public virtual DataTable LoadBrowseTable() { return  null; }
        protected virtual DataSet LoadData(long docKey) { return null; }
        protected virtual void SaveData(DataSet ds) { }

        public virtual void SetUpdated(long docKey) { }
    }
}
