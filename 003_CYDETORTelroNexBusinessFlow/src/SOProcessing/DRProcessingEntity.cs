/*
 * Wraps the master row of a pre-delivery request and manages its delivery-order detail rows in the
 * DeliveryRequestProcessingDO table of the same DataSet. Properties read and write the master
 * row's columns directly. NewDetail creates a detail keyed by a new unique key and prefilled from
 * the master, while GetDetail and DeleteDetail look details up by their DocKey through the table's
 * primary key.
 */
using System;
using System.Data;

using CYDETOR;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.BusinessFlow.SOProcessing
{
    public class DRProcessingEntity
    {
        private DataRow myRow;
        private DBSetting myDBSetting;

        public DataTable DRProcessingTable { get { return myRow.Table; } }
        public DataSet Data { get { return DRProcessingTable.DataSet; } }

        /// <summary>
        /// The detail table is found by name in the master row's DataSet, so the two tables must
        /// share one DataSet.
        /// </summary>
        public DataTable DRProcessingDOTable { get { return this.Data.Tables["DeliveryRequestProcessingDO"]; } }

        public DRProcessingEntity(DataRow row, DBSetting dbSetting)
        {
            myRow = row;
            myDBSetting = dbSetting;
        }

        public Int64 DocKey { get { return Convert.ToInt64(myRow["DocKey"]); } }
        public Int64 SODtlKey { get { return Convert.ToInt64(myRow["SODtlKey"]); } }
        public Int64 SODocKey { get { return Convert.ToInt64(myRow["SODocKey"]); } }
        public string ItemCode { get { return myRow["ItemCode"].ToString(); } set { myRow["ItemCode"] = value; } }
        public string Description { get { return myRow["Description"].ToString(); } set { myRow["Description"] = value; } }
        public string Remark { get { return myRow["Remark"].ToString(); } set { myRow["Remark"] = value; } }
        public string FurtherDescription { get { return myRow["FurtherDescription"].ToString(); } set { myRow["FurtherDescription"] = value; } }
        public string DeliveryDate { get { return myRow["DeliveryDate"].ToString(); } set { myRow["DeliveryDate"] = value; } }
        public string Location { get { return myRow["Location"].ToString(); } set { myRow["Location"] = value; } }
        public string ProjNo { get { return myRow["ProjNo"].ToString(); } set { myRow["ProjNo"] = value; } }
        public string DeptNo { get { return myRow["DeptNo"].ToString(); } set { myRow["DeptNo"] = value; } }
        public string DebtorCode { get { return myRow["DebtorCode"].ToString(); } set { myRow["DebtorCode"] = value; } }
        public decimal DeliveryQty { get { return Convert.ToDecimal(myRow["DeliveryQty"]); } set { myRow["DeliveryQty"] = value; } }
        public string DeliveryUOM { get { return myRow["DeliveryUOM"].ToString(); } set { myRow["DeliveryUOM"] = value; } }
        public decimal DeliveryRate { get { return Convert.ToDecimal(myRow["DeliveryRate"]); } set { myRow["DeliveryRate"] = value; } }
        public decimal UnitPrice { get { return Convert.ToDecimal(myRow["UnitPrice"]); } set { myRow["UnitPrice"] = value; } }
        public string Discount { get { return myRow["Discount"].ToString(); } set { myRow["Discount"] = value; } }
        public string TaxType { get { return myRow["TaxType"].ToString(); } set { myRow["TaxType"] = value; } }
        public string Summary { get { return myRow["Summary"].ToString(); } set { myRow["Summary"] = value; } }

        /// <summary>
        /// The new row takes the master's full delivery quantity. For example, with a master
        /// quantity of 10 a first detail gets 10, and a second gets another 10, bringing the total
        /// to 20, so SavePreDRProcessing will reject the save until the quantities are edited back
        /// to 10.
        /// </summary>
        public DRProcessingDOEntity NewDetail()
        {
            DataRow asm;
            asm = DRProcessingDOTable.NewRow();
            asm.BeginEdit();
            // DocKey comes from incrementing the global unique key counter in the database
            // registry.
            asm["DocKey"] = DBRegistry.Create(myDBSetting).IncOne(new TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
            // DRPKey links the detail back to this master row.
            asm["DRPKey"] = myRow["DocKey"];
            asm["SODtlKey"] = myRow["SODtlKey"];
            asm["SODocKey"] = myRow["SODocKey"];
            asm["ItemCode"] = myRow["ItemCode"];
            asm["DeliveryQty"] = myRow["DeliveryQty"];
            asm["DeliveryUOM"] = myRow["DeliveryUOM"];
            asm["DeliveryRate"] = myRow["DeliveryRate"];
            // A new detail starts with KIV set to 'F'.
            asm["KIV"] = 'F';
            asm["CreatedUserID"] = TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            asm["CreatedTimeStamp"] = DateTime.Now;
            asm["LastModified"] = DateTime.Now;
            asm["LastModifiedUserID"] = TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            asm["LastUpdate"] = 1;
            asm.EndEdit();
            // Adding to the table gives the row the Added state, which the save audit reports as a
            // new detail.
            DRProcessingDOTable.Rows.Add(asm);
            return new DRProcessingDOEntity(asm);
        }

        public DRProcessingDOEntity GetDetail(Int64 docKey)
        {
            DataRow asm;
            // Rows.Find needs a primary key on the detail table; without one, ADO.NET throws.
            asm = DRProcessingDOTable.Rows.Find(docKey);
            if (asm == null)
                return null;
            else
                return new DRProcessingDOEntity(asm);
        }

        /// <summary>
        /// Does nothing when the key is not found. A row added since the last accept is removed
        /// outright, while any other row is marked Deleted, so SavePreDRProcessing leaves it out of
        /// the sum and logs it as deleted.
        /// </summary>
        public void DeleteDetail(Int64 docKey)
        {
            DataRow asm;
            asm = DRProcessingDOTable.Rows.Find(docKey);
            if (asm != null)
                asm.Delete();

        }
    }
}
