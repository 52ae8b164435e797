/*
 * Builds and loads price book matrices, each a master row plus detail rows, with the axis
 * dimension kept in the master's Y column. Create is the only path that sets the database setting
 * and key registry, and it returns the SQL subclass. NewMatrix, EditMatrix and CopyMatrix each get
 * a DataSet from the overridable LoadData and wrap it in a PriceBookMatrixEntity tagged with the
 * matching Action. The base storage methods do nothing or return null, so behaviour depends on the
 * instance Create returns. Helper methods map dimension names to column names.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using CYDETOR.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Invoicing.Sales.MultiDimensionalPriceBook;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales {
    public class PriceBookMatrix {
        protected DBSetting myDBSetting;
        protected DBRegistry myDBRegistry;
        public const string MASTERTABLENAME = "Master";
        public const string DETAILTABLENAME = "Detail";
        public const string DETAILSOURCETABLENAME = "DetailSource";
        /// <summary>
        /// Passed to PriceBookMatrixEntity so it knows whether its data came from NewMatrix,
        /// EditMatrix or CopyMatrix.
        /// </summary>
        public enum Action { New, Edit, Copy }

        /// <summary>
        /// Holds the thirteen dimensions added by the constructor; ConvertStringToEnum recognises
        /// only values in this list.
        /// </summary>
        private List <MultiDimensionalPriceBookStringId> myXYValList = new List<MultiDimensionalPriceBookStringId>();
        
        internal PriceBookMatrix() {
            myXYValList.Add(MultiDimensionalPriceBookStringId.Area);
            myXYValList.Add(MultiDimensionalPriceBookStringId.Currency);
            myXYValList.Add(MultiDimensionalPriceBookStringId.Debtor);
            myXYValList.Add(MultiDimensionalPriceBookStringId.DebtorType);
            myXYValList.Add(MultiDimensionalPriceBookStringId.Dept);
            myXYValList.Add(MultiDimensionalPriceBookStringId.Terms);
            myXYValList.Add(MultiDimensionalPriceBookStringId.Item);
            myXYValList.Add(MultiDimensionalPriceBookStringId.ItemGroup);
            myXYValList.Add(MultiDimensionalPriceBookStringId.ItemType);
            myXYValList.Add(MultiDimensionalPriceBookStringId.Location);
            myXYValList.Add(MultiDimensionalPriceBookStringId.PriceCategory);
            myXYValList.Add(MultiDimensionalPriceBookStringId.Project);
            myXYValList.Add(MultiDimensionalPriceBookStringId.SalesAgent);
        }

        /// <summary>
        /// Only SQL Server settings are accepted; any other server type throws ArgumentException.
        /// An instance built directly with the internal constructor has DBSetting and DBRegistry
        /// left null.
        /// </summary>
        public static PriceBookMatrix Create(DBSetting dbSetting) {
            PriceBookMatrix temp = new PriceBookMatrix();
            if(dbSetting.ServerType == DBServerType.SQL) {
                temp = new PriceBookMatrixSQL();
            } else {
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
            }
            temp.myDBSetting = dbSetting;
            temp.myDBRegistry = DBRegistry.Create(dbSetting);
            
            return temp;
        }

        public List<MultiDimensionalPriceBookStringId> XYValList {
            // Returns the list instance itself, so a caller's changes affect later
            // ConvertStringToEnum lookups.
            get { return myXYValList; }
        }

        public DBSetting DBSetting {
            get { return myDBSetting; }
        }

        public DBRegistry DBRegistry {
            get { return myDBRegistry; }
        }

        public PriceBookMatrixEntity NewMatrix() {
            // Relies on LoadData(-1) returning a DataSet whose first table exists, so a blank
            // master row can be added to it.
            DataSet ds = LoadData(-1);
            DataRow newRow = ds.Tables[0].NewRow();
            InitMasterNewRow(newRow);
            ds.Tables[0].Rows.Add(newRow);
            return new PriceBookMatrixEntity(this, ds , Action.New);
        }

        public PriceBookMatrixEntity EditMatrix(long matrixKey) {
            DataSet ds = LoadData(matrixKey);
            // A key with no master row yields null instead of an entity, so callers must check for
            // it.
            if(ds.Tables[0].Rows.Count == 0)
                return null;
            return new PriceBookMatrixEntity(this, ds , Action.Edit);
        }

        public PriceBookMatrixEntity CopyMatrix(long matrixKey) {
            DataSet ds = LoadData(matrixKey);
            DataSet tempDs = new DataSet();

            if (ds.Tables[0].Rows.Count == 0)
                return null;

            // Only the Master and DetailSource tables are cloned, as schema without rows; the
            // Detail table is not carried into the copy.
            tempDs.Tables.Add(ds.Tables[MASTERTABLENAME].Clone());
            tempDs.Tables.Add(ds.Tables[DETAILSOURCETABLENAME].Clone());

            foreach (DataRow row in ds.Tables[MASTERTABLENAME].Rows) {

                DataRow newRow = tempDs.Tables[MASTERTABLENAME].NewRow();

                foreach (DataColumn col in ds.Tables[MASTERTABLENAME].Columns) {
                    newRow[col.ColumnName] = row[col.ColumnName];
                }

                // Each copied master row gets a fresh key from the registry's global unique key
                // counter, and its name is emptied.
                newRow["MatrixKey"] = myDBRegistry.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
                newRow["MatrixName"] = string.Empty;
                tempDs.Tables[MASTERTABLENAME].Rows.Add(newRow);
            }

            foreach (DataRow row in ds.Tables[DETAILSOURCETABLENAME].Rows) {

                DataRow newRow = tempDs.Tables[DETAILSOURCETABLENAME].NewRow();

                foreach (DataColumn col in ds.Tables[DETAILSOURCETABLENAME].Columns) {
                    newRow[col.ColumnName] = row[col.ColumnName];
                }
                // Every copied detail source row takes the first copied master row's new key,
                // which ties the details to the copy instead of the source matrix.
                newRow["MatrixKey"] = tempDs.Tables[MASTERTABLENAME].Rows[0]["MatrixKey"];
                tempDs.Tables[DETAILSOURCETABLENAME].Rows.Add(newRow);
            }

            return new PriceBookMatrixEntity(this, tempDs, Action.Copy);
        }

        public virtual DataTable GetPriceBookMatrix() {
            return null;
        }

        /// <summary>
        /// Returns null in the base class, as GetPriceBookMatrix does; NewMatrix, EditMatrix and
        /// CopyMatrix index into the result, so they need a real DataSet from the subclass.
        /// </summary>
        public virtual DataSet LoadData(long matrixKey) {
            return null;
        }

        public virtual void SaveData(PriceBookMatrixEntity entity) {
        }

        public virtual void DeleteData(long matrixKey) {
        }

        public virtual void GetMatrixDetailInfo(DataSet ds, Filter YFilter, Filter XFilter) { 
        }

        /// <summary>
        /// Compares case-insensitively against the enum name or its localized text, so "debtor" and
        /// the translated label both resolve to Debtor. With no match, List.Find returns the enum's
        /// default value.
        /// </summary>
        public MultiDimensionalPriceBookStringId ConvertStringToEnum(string val) {
            return myXYValList.Find(en => 
                string.Compare(en.ToString(), val, true) == 0 ||
                string.Compare(Localizer.GetString(en), val, true) == 0);
        }

        /// <summary>
        /// Sets the defaults for a blank matrix: a fresh global unique key, an empty name, Area as
        /// the Y dimension, the unit price, discount and active flags set to "T", and priority 0.
        /// </summary>
        private void InitMasterNewRow(DataRow newRow) {
            newRow["MatrixKey"] = myDBRegistry.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
            newRow["MatrixName"] = "";
            newRow["Y"] = "Area";
            newRow["UnitPrice"] = "T";            
            newRow["Discount"] = "T";
            newRow["IsActive"] = "T";
            newRow["Priority"] = 0;
        }

        /// <summary>
        /// Maps a dimension name to the column holding its code. Names without a case, such as
        /// "ItemGroup", come back unchanged. For "Debtor", displayDebtorCode true gives
        /// "DebtorCode" and false gives "AccNo".
        /// </summary>
        internal string GetColumnName(string str,bool displayDebtorCode) {
            switch(str) {
                case "Item":
                    return "ItemCode";
                case "Project":
                    return "ProjNo";
                case "Dept":
                    return "DeptNo";
                case "Terms":
                    return "DisplayTerm";
                case "Debtor":
                    return displayDebtorCode ? "DebtorCode" : "AccNo";
                case "Currency":
                    return "CurrencyCode";
                case "Area":
                    return "AreaCode";
                default:
                    return str;

            }
        }

        /// <summary>
        /// Maps a dimension name to its description column. Terms, Debtor and Currency have their
        /// own columns; every other name falls back to "Description".
        /// </summary>
        internal string GetColumnDesc(string str) {
            switch (str) {
                case "Terms":
                    return "Terms";
                case "Debtor":
                    return "CompanyName";
                case "Currency":
                    return "CurrencyWord";
                default:
                    return "Description";
            }
        }
    }
}
