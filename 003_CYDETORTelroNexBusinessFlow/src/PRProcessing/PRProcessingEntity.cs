/*
 * Wraps a single PurchaseRequestProcessing row as typed properties and manages its
 * PurchaseRequestProcessingPO detail rows held in the same DataSet. NewDetail builds a detail from
 * this row's keys, item and unit, gives it the quantity that existing details have not yet
 * ordered, and hands it back as a PRProcessingPOEntity. Details carrying a RefDocKey count as
 * generated: they cannot be deleted, and once every current detail has one no new detail can be
 * added. DeleteDetail also keeps at least one detail in place.
 */
using System;
using System.Data;
using System.Text;
using CYDETOR.Data;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.Authentication;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.BusinessFlow.PRProcessing
{
    public class PRProcessingEntity
    {
        /// <summary>
        /// The PurchaseRequestProcessing row behind this entity; every property reads or writes it
        /// directly, so changes show at once in the shared table and its row state.
        /// </summary>
        private DataRow myRow;

        #region PRProcessingTable
        public DataTable PRProcessingTable {
            get {return this.myRow.Table;}
        }
        #endregion

        /// <summary>
        /// DataSet holding the detail table; replacing it through the Data setter changes where
        /// details are read and added, while myRow stays the same.
        /// </summary>
        private DataSet myData;
        public DataSet Data {
            get {return myData;}
            set {myData = value;}
        }

        #region PRProcessingPOTable
        /// <summary>
        /// Looked up by name in Data on every access; a DataSet without a
        /// PurchaseRequestProcessingPO table gives null here.
        /// </summary>
        public DataTable PRProcessingPOTable
        {
            get { return Data.Tables["PurchaseRequestProcessingPO"]; }
        }
        #endregion

        /// <summary>
        /// Passed on to every PRProcessingPOEntity this entity creates, and used by NewDetail for
        /// the registry key and the login user ID.
        /// </summary>
        private DBSetting myDBSetting;

        #region Properties
        #region DocKey
        public long DocKey {
            get {return Convert.ToInt64(this.myRow["DocKey"]);}
        }
        #endregion

        #region FromDocType
        public string FromDocType
        {
            get { return this.myRow["FromDocType"].ToString(); }
        }
        #endregion

        #region FromDtlKey
        public long FromDtlKey {
            get {return Convert.ToInt64(this.myRow["FromDtlKey"]);}
        }
        #endregion

        #region FromDocKey
        public long FromDocKey {
            get {return Convert.ToInt64(this.myRow["FromDocKey"]);}
        }
        #endregion

        #region RequestQty
        public decimal RequestQty {
            get {return Convert.ToDecimal(this.myRow["RequestQty"]);}
            set {this.myRow["RequestQty"] = value;}
        }
        #endregion

        #region RequestUOM
        public string RequestUOM {
            get {return this.myRow["RequestUOM"].ToString();}
            set {this.myRow["RequestUOM"] = value;}
        }
        #endregion
        #region IsAllowOPEdit
        /// <summary>
        /// Stored as text through Convert.BooleanToText and read back with TextToBoolean;
        /// PrePRProcessingEntities checks this column to decide whether the other columns of the
        /// row may change.
        /// </summary>
        public bool IsAllowOPEdit {
            get {return Convert.TextToBoolean(this.myRow["IsAllowOPEdit"]);}
            set {this.myRow["IsAllowOPEdit"] = Convert.BooleanToText(value);}
        }
        /// <summary>
        /// Reads the Original row version, which an Added row not yet accepted lacks, so DataRow
        /// raises VersionNotFoundException for such rows; the same holds for the other Original
        /// properties.
        /// </summary>
        public bool OriginalIsAllowOPEdit {
            get {return Convert.TextToBoolean(this.myRow["IsAllowOPEdit", DataRowVersion.Original]);}
        }
        #endregion

        #region Remark
        public string Remark {
            get {return this.myRow["Remark"].ToString();}
            set {this.myRow["Remark"] = value;}
        }
        public object OriginalRemark
        {
            get { return this.myRow["Remark", DataRowVersion.Original]; }
        }
        #endregion
        #region ItemCode
        public string ItemCode
        {
            get { return this.myRow["ItemCode"].ToString(); }
            set { this.myRow["ItemCode"] = value; }
        }
        #endregion

        #region Description
        public string Description
        {
            get { return this.myRow["Description"].ToString(); }
            set { this.myRow["Description"] = value; }
        }
        #endregion

        #region SODescription
        public string SODescription
        {
            get { return this.myRow["SODescription"].ToString(); }
            set { this.myRow["SODescription"] = value; }
        }
        #endregion

        #region FurtherDescription
        public string FurtherDescription
        {
            get { return this.myRow["FurtherDescription"].ToString(); }
            set { this.myRow["FurtherDescription"] = value; }
        }
        #endregion

        #region DeliveryDate
        public string DeliveryDate
        {
            get { return this.myRow["DeliveryDate"].ToString(); }
            set { this.myRow["DeliveryDate"] = value; }
        }
        #endregion

        #region Location
        public string Location
        {
            get { return this.myRow["Location"].ToString(); }
            set { this.myRow["Location"] = value; }
        }
        #endregion

        #region ProjNo
        public string ProjNo
        {
            get { return this.myRow["ProjNo"].ToString(); }
            set { this.myRow["ProjNo"] = value; }
        }
        #endregion

        #region DeptNo
        public string DeptNo
        {
            get { return this.myRow["DeptNo"].ToString(); }
            set { this.myRow["DeptNo"] = value; }
        }
        #endregion

        #region CreditorCode
        public string CreditorCode
        {
            get { return this.myRow["CreditorCode"].ToString(); }
            set { this.myRow["CreditorCode"] = value; }
        }
        #endregion

        #region Summary
        public string Summary
        {
            get { return this.myRow["Summary"].ToString(); }
            set { this.myRow["Summary"] = value; }
        }
        #endregion

        #region LastModified
        public DateTime LastModified
        {
            get { return Convert.ToDateTime(this.myRow["LastModified"]); }
            // The full date and time passed in is stored.
            set { this.myRow["LastModified"] = value; }
        }

        public string LastModifiedUserID {
            get { return this.myRow["LastModifiedUserID"].ToString(); }
            set { this.myRow["LastModifiedUserID"] = value; }
        }

        public int LastUpdate {
            get { return Convert.ToInt32(this.myRow["LastUpdate"]); }
            set { this.myRow["LastUpdate"] = value; }
        }

        public DateTime OriginalLastModified {
            get { return Convert.ToDateTime(this.myRow["LastModified", DataRowVersion.Original]); }
        }

        public string OriginalLastModifiedUserID {
            get {return this.myRow["LastModifiedUserID", DataRowVersion.Original].ToString();}
        }

        public int OriginalLastUpdate {
            get { return Convert.ToInt32(this.myRow["LastUpdate", DataRowVersion.Original]); }
        }
        #endregion
        #endregion

        internal PRProcessingEntity(DataRow row, DataSet ds, DBSetting dbSetting)
        {
            this.myRow = row;
            this.myData = ds;
            this.myDBSetting = dbSetting;            
        }
       
        /// <summary>
        /// Adds a detail row linked to this entry: PRPKey takes this DocKey, the source keys and
        /// ItemCode are copied, OrderUOM comes from RequestUOM, OrderRate is 1, and the audit
        /// columns get the login user and the current time. The row is wrapped in a
        /// PRProcessingPOEntity that shares this DataSet and DBSetting.
        /// </summary>
        public PRProcessingPOEntity NewDetail()
        {
            DataRow row;
            
            // Adding is refused when every current detail already holds a RefDocKey; for example,
            // with two details that both have one the call throws, but if either lacks it a third
            // may be added.
            if (this.PRProcessingPOTable.Rows.Count > 0)
            {
                bool bAllPONo = true;
                foreach (DataRow r in this.PRProcessingPOTable.Select())
                {
                    if (r["RefDocKey"] == DBNull.Value)
                    {
                        bAllPONo = false;
                        break;
                    }
                }
                if (bAllPONo)
                {
                    throw new BusinessFlowException(Localization.Localizer.GetString(BusinessFlowStringId.ErrorMsg_CannotAddNewCauseGeneratedPO));
                }
            }
            
            row = this.PRProcessingPOTable.NewRow();
            row.BeginEdit();
            // DocKey is taken from DBRegistry's IncOne on a GlobalUniqueKey, not generated by the
            // DataTable.
            row["DocKey"] = DBRegistry.Create(this.myDBSetting).IncOne(new GlobalUniqueKey());            
            row["PRPKey"] = this.DocKey;
            row["FromDocType"] = this.FromDocType;
            row["FromDocKey"] = this.FromDocKey;
            row["FromDtlKey"] = this.FromDtlKey;
            row["ItemCode"] = this.myRow["ItemCode"];
            row["OrderUOM"] = this.myRow["RequestUOM"];
            row["OrderRate"] = 1;
            // LeftOutQty runs before this row is added to the table, so the new row is not part of
            // its own sum.
            row["OrderQty"] = this.LeftOutQty();
            row["KIV"] = 'F';
            row["CreatedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            // CreatedTimeStamp and LastModified each read DateTime.Now separately, so the two
            // values can differ slightly.
            row["CreatedTimeStamp"] = System.DateTime.Now;
            row["LastModified"] = System.DateTime.Now;
            row["LastModifiedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            row["LastUpdate"] = 1;
            // EndEdit commits the assigned values before the row joins the table; Rows.Add then
            // puts it in the Added state.
            row.EndEdit();
            this.PRProcessingPOTable.Rows.Add(row);

            return new PRProcessingPOEntity(row, this.myData, this.myDBSetting);
        }
      
        /// <summary>
        /// Sums OrderQty over every non-deleted row of the PO table and returns RequestQty minus
        /// that sum, floored at zero: RequestQty 10 with rows of 4 and 3 gives 3, while rows of 6
        /// and 7 give 0 rather than -3.
        /// </summary>
        private decimal LeftOutQty()
        {
            decimal subTotal;
            subTotal = new decimal();
            foreach (DataRow row in this.PRProcessingPOTable.Select())
            {
                subTotal += Convert.ToDecimal(row["OrderQty"]);
            }
            decimal left;
            left = this.RequestQty - subTotal;
            if (left > 0)
                return left;
            else
                return 0.0M;
        }

        /// <summary>
        /// DataRowCollection.Find needs a primary key on the PO table; returns null when no row has
        /// this DocKey.
        /// </summary>
        public PRProcessingPOEntity GetDetail(long docKey)
        {
            DataRow row = this.PRProcessingPOTable.Rows.Find(docKey);
            if (row == null) return null;

            return new PRProcessingPOEntity(row, this.myData, this.myDBSetting);
        }

        public void DeleteDetail(long docKey)
        {
            // Select() skips deleted rows, so only live details are counted, and the last
            // remaining one cannot be removed.
            if (this.PRProcessingPOTable.Select().Length <= 1)
                throw new BusinessFlowException(Localization.Localizer.GetString(BusinessFlowStringId.ErrorMsg_CannotDeleteIfHaveOnlyOneRecord));

            DataRow row = this.PRProcessingPOTable.Rows.Find(docKey);
            if (row != null)
            {
                // A detail that already has a generated document key cannot be deleted.
                if (row["RefDocKey"] != DBNull.Value)
                {
                    throw new BusinessFlowException(Localization.Localizer.GetString(BusinessFlowStringId.ErrorMsg_CannotDeleteCauseGeneratePO));
                }
                // Delete marks a loaded row Deleted until changes are accepted; a row still in the
                // Added state, such as one from NewDetail, is removed outright.
                row.Delete();
            }
        }
    }
}
