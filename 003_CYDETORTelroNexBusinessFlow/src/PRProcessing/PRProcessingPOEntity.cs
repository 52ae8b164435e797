/*
 * Wraps one PurchaseRequestProcessingPO detail row as typed properties, reading and writing the
 * row directly. The DataSet and DBSetting it receives let GetRefPRProcessing find the parent
 * PurchaseRequestProcessing row through PRPKey and return it as a PRProcessingEntity, the same
 * pair that entity passes along when it creates or fetches details.
 */
using System;
using System.Data;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;


namespace CYDETOR.TelroNex.BusinessFlow.PRProcessing
{
    public class PRProcessingPOEntity {
        /// <summary>
        /// Setters write straight into this row, so any ColumnChanged checks attached to its table
        /// by PrePRProcessingEntities run on each assignment.
        /// </summary>
        private DataRow myRow;

        public PRProcessingPOEntity(DataRow row, DataSet ds, DBSetting dbSetting)
        {
            this.myRow = row;
            this.myData = ds;
            this.myDBSetting = dbSetting;
        }

        #region PRProcessingPOTable
        public DataTable PRProcessingPOTable {
            get {return this.myRow.Table;}
        }
        #endregion

        /// <summary>
        /// Replacing Data changes which DataSet PRProcessingTable and GetRefPRProcessing search,
        /// while myRow stays the same.
        /// </summary>
        private DataSet myData;
        public DataSet Data {
            get {return myData;}
            set {myData = value;}
        }

        #region PRPTable
        /// <summary>
        /// Looked up by name in Data on each access; gives null if Data has no
        /// PurchaseRequestProcessing table.
        /// </summary>
        public DataTable PRProcessingTable
        {
            get { return Data.Tables["PurchaseRequestProcessing"]; }
        }
        #endregion

        private DBSetting myDBSetting;
        #region Properties
        #region DocKey
        public long DocKey {
            get {return Convert.ToInt64(this.myRow["DocKey"]);}
        }
        #endregion

        #region PRPKey
        /// <summary>
        /// Holds the DocKey of the parent PurchaseRequestProcessing row; NewDetail sets it and
        /// GetRefPRProcessing searches by it.
        /// </summary>
        public long PRPKey {
            get {return Convert.ToInt64(this.myRow["PRPKey"]);}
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

        #region RefDocKey
        /// <summary>
        /// Any value here marks the detail as generated: PRProcessingEntity then refuses to delete
        /// it, and PrePRProcessingEntities refuses further column changes on the row.
        /// </summary>
        public long RefDocKey {
            get {return Convert.ToInt64(this.myRow["RefDocKey"]);}
            set {this.myRow["RefDocKey"] = value;}
        }
        #endregion

        #region RefDocNo
        public string RefDocNo
        {
            get { return this.myRow["RefDocNo"].ToString(); }
            set { this.myRow["RefDocNo"] = value; }
        }
        #endregion

        #region RefDocType
        public string RefDocType
        {
            get { return this.myRow["RefDocType"].ToString(); }
            set { this.myRow["RefDocType"] = value; }
        }
        #endregion

        #region RefDtlKey
        public long RefDtlKey {
            get {return Convert.ToInt64(this.myRow["RefDtlKey"]);}
            set {this.myRow["RefDtlKey"] = value;}
        }
        #endregion

        #region CreditorCode
        public string CreditorCode
        {
            get { return this.myRow["CreditorCode"].ToString(); }
            set { this.myRow["CreditorCode"] = value; }
        }
        #endregion

        #region ItemCode
        public string ItemCode
        {
            get { return this.myRow["ItemCode"].ToString(); }
            set { this.myRow["ItemCode"] = value; }
        }
        #endregion

        #region OrderQty
        public decimal OrderQty {
            get { return Convert.ToDecimal(this.myRow["OrderQty"]); }
            set { this.myRow["OrderQty"] = value; }
        }
        #endregion

        #region OrderUOM
        public string OrderUOM {
            get { return this.myRow["OrderUOM"].ToString(); }
            set { this.myRow["OrderUOM"] = value; }
        }
        #endregion

        #region OrderRate
        /// <summary>
        /// NewDetail starts this at 1, with OrderUOM copied from the parent's RequestUOM.
        /// </summary>
        public decimal OrderRate {
            get { return Convert.ToDecimal(this.myRow["OrderRate"]); }
            set { this.myRow["OrderRate"] = value; }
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
        #endregion
        #endregion

        /// <summary>
        /// Finds the parent through the primary key of the PurchaseRequestProcessing table and
        /// wraps it with the same DataSet and DBSetting; returns null if that table holds no row
        /// with this PRPKey.
        /// </summary>
        public PRProcessingEntity GetRefPRProcessing()
        {
            DataRow row = this.PRProcessingTable.Rows.Find(this.PRPKey);
            if (row != null)
                return new PRProcessingEntity(row, this.myData, this.myDBSetting);
            else
                return null;
        }                          
    }
}
