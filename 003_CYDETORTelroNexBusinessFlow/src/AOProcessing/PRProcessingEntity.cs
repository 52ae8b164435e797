/*
 * Wraps one request-processing row and lets callers build, find and remove its order lines in the
 * PurchaseRequestProcessingPO table of the same DataSet. NewDetail seeds each line from the parent
 * row: it copies the source keys, creditor, item, quantity and unit, links the line back through
 * PRPKey and stamps the audit fields, then returns the line wrapped in PRProcessingPOEntity.
 * GetDetail and DeleteDetail look lines up by primary key, so that table needs one. The DBSetting
 * is used to draw new keys and to get the login user.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Authentication;
using System.ComponentModel;

namespace CYDETOR.TelroNex.BusinessFlow.AOProcessing
{
	public class PRProcessingEntity
	{
		private DataRow myRow;
        private DBSetting myDBSetting;

        public DataTable PRProcessingTable
        {
            get { return myRow.Table; }
        }

        public DataSet Data
        {
            get { return PRProcessingTable.DataSet; }
        }

        /// <summary>
        /// The detail table is looked up by name on each access; if the DataSet has no table of
        /// that name, the indexer returns null and the detail methods below fail.
        /// </summary>
        public DataTable PRProcessingPOTable
        {
            get { return this.Data.Tables["PurchaseRequestProcessingPO"]; }
        }

        public PRProcessingEntity(DataRow row, DBSetting dbSetting)
        {
            myRow = row;
            myDBSetting = dbSetting;
        }
        
        /// <summary>
        /// Key-like values go through CYDETOR.Data.Convert rather than a cast, so the getters do
        /// not depend on the raw column type.
        /// </summary>
        public Int64 DocKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["DocKey"]); }
        }

        public String FromDocType
        {
            get { return myRow["FromDocType"].ToString(); }
        }

        public Int64 FromDtlKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["FromDtlKey"]); }
        }

        public Int64 FromDocKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["FromDocKey"]); }
        }

        public String ItemCode
        {
            get { return myRow["ItemCode"].ToString(); }
            set { myRow["ItemCode"] = value; }
        }

        public String Description
        {
            get { return myRow["Description"].ToString(); }
            set { myRow["Description"] = value; }
        }

        /// <summary>
        /// SODescription has only a getter, so this entity reads it but never changes it.
        /// </summary>
        public String SODescription
        {
            get { return myRow["SODescription"].ToString(); }
        }

        public String FurtherDescription
        {
            get { return myRow["FurtherDescription"].ToString(); }
            set { myRow["FurtherDescription"] = value; }
        }

        public String DeliveryDate
        {
            get { return myRow["DeliveryDate"].ToString(); }
            set { myRow["DeliveryDate"] = value; }
        }

        public String Location
        {
            get { return myRow["Location"].ToString(); }
            set { myRow["Location"] = value; }
        }

        public String ProjNo
        {
            get { return myRow["ProjNo"].ToString(); }
            set { myRow["ProjNo"] = value; }
        }

        public String DeptNo
        {
            get { return myRow["DeptNo"].ToString(); }
            set { myRow["DeptNo"] = value; }
        } 

        public String CreditorCode
        {
            get { return myRow["CreditorCode"].ToString(); }
            set { myRow["CreditorCode"] = value; }
        }

        public Decimal RequestQty
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["RequestQty"]); }
            set { myRow["RequestQty"] = value; }
        }

        public String RequestUOM
        {
            get { return myRow["RequestUOM"].ToString(); }
            set { myRow["RequestUOM"] = value; }
        }

        public String Summary
        {
            get { return myRow["Summary"].ToString(); }
            set { myRow["Summary"] = value; }
        }

        public PRProcessingPOEntity NewDetail()
        {
            // NewRow gives a detached row with the table's schema and column defaults; it is not
            // part of the table until Rows.Add below.
            DataRow row = PRProcessingPOTable.NewRow();
            row.BeginEdit();
            // The new line's key comes from the registry reached through myDBSetting, incremented
            // by one on GlobalUniqueKey; PRPKey then points back to this row's DocKey, so the line
            // can be traced to its parent.
            row["DocKey"] = DBRegistry.Create(myDBSetting).IncOne(new GlobalUniqueKey());
            row["PRPKey"] = myRow["DocKey"];
            row["FromDocType"] = myRow["FromDocType"];
            row["FromDtlKey"] = myRow["FromDtlKey"];
            row["FromDocKey"] = myRow["FromDocKey"];
            
            row["CreditorCode"] = myRow["CreditorCode"];
            row["ItemCode"] = myRow["ItemCode"];
            // Request quantity and unit become the order quantity and unit at a rate of 1.0, so a
            // request of 12 starts as an order of 12 in the same unit.
            row["OrderQty"] = myRow["RequestQty"];
            row["OrderUOM"] = myRow["RequestUOM"];
            row["OrderRate"] = 1.0m;
            row["KIV"] = 'F';

            // The created and modified stamps carry the same login user; DateTime.Now is read
            // twice, so the two times can differ slightly. LastUpdate starts at 1.
            row["CreatedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            row["CreatedTimeStamp"] = DateTime.Now;
            row["LastModified"] = DateTime.Now;
            row["LastModifiedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            row["LastUpdate"] = 1;
            row.EndEdit();

            // Adding the row after EndEdit puts the finished row into the table in the Added
            // state, so it counts as new when the DataSet's changes are gathered.
            PRProcessingPOTable.Rows.Add(row);

            return new PRProcessingPOEntity(row);
        }

        public PRProcessingPOEntity GetDetail(Int64 docKey)
        {
            // Rows.Find searches by the table's primary key and throws if the table has none; a
            // key with no match gives null, which GetDetail passes on.
            DataRow tempRow = PRProcessingPOTable.Rows.Find(docKey);
            if (tempRow == null)
            {
                return null;
            }
            return new PRProcessingPOEntity(tempRow);
        }

        public void DeleteDetail(Int64 docKey)
        {
            // An unknown key does nothing. Delete removes a row still in the Added state from the
            // table at once, while any other row is only marked Deleted until changes are
            // accepted.
            DataRow tempRow = PRProcessingPOTable.Rows.Find(docKey);
            if (tempRow != null)
            {
                tempRow.Delete();
            }
        }
	}
}
