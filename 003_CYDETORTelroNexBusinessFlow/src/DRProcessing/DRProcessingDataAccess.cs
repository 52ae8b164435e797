/*
 * Validates and saves edits to pre-delivery requests, deletes requests, and forwards delivery
 * order saves, writing audit trail entries for request edits and deletions. Create returns the SQL
 * subclass and binds the database setting and user authentication to it. Each public save or
 * delete first checks or snapshots the data, then calls a protected virtual *Db step for the
 * subclass to implement, and only after that step returns writes the audit log. In this base class
 * the load methods return null and the *Db steps do nothing or return -1.
 */
using System;
using System.Data;
using System.Windows.Forms;

using CYDETOR;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.BusinessFlow.SOProcessing;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.BusinessFlow.DRProcessing
{
    /// <summary>
    /// Base of a factory and template pair: callers obtain an instance through Create, and the
    /// subclass supplies the database work.
    /// </summary>
    public class DRProcessingDataAccess 
    {
        protected DBSetting myDBSetting;
        protected Form myFormOwner;
        /// <summary>
        /// Holds the entities last passed to SaveDO so that code running during SaveDODb can reach
        /// them.
        /// </summary>
        protected DeliveryOrderEntities mySaveDOEntities;
        protected UserAuthentication myUserAuthentication;

        public Form FormOwner 
        { 
            get 
            { 
                return myFormOwner; 
            } 
            set 
            { 
                myFormOwner = value; 
            } 
        }

        /// <summary>
        /// Protected, so outside code gets instances only through Create.
        /// </summary>
        protected DRProcessingDataAccess()
        { 
            myFormOwner = null;
            mySaveDOEntities = null;
        }

        /// <summary>
        /// A SQL server type is the only one that produces an instance; for any other type the
        /// setting's not-supported method is called instead.
        /// </summary>
        public static DRProcessingDataAccess Create(DBSetting dbSetting)
        {
            DRProcessingDataAccess asm = null;

            if (dbSetting.ServerType == DBServerType.SQL) 
                asm = new DRProcessingDataAccessSql(); 
            else 
                dbSetting.ThrowServerTypeNotSupportedException();

            // The setting and the shared authentication object are attached here because the
            // protected constructor takes no arguments.
            asm.myDBSetting = dbSetting;
            asm.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            return asm;
        }

        /// <summary>
        /// The save is refused unless the detail delivery quantities add up to the master quantity.
        /// The audit then describes the remark change and each added, edited or deleted detail.
        /// </summary>
        public void SavePreDRProcessing(DRProcessingEntity aEntity)
        {
            decimal DeliveryRequestProcessingDODeliveryQty;
            DataTable DeliveryRequestProcessingDOTable;
            string originalRemark, remark;
            string auditTrailTitle = "", auditTrailMessage = "";

            DeliveryRequestProcessingDODeliveryQty = 0.0M;
            // Select() with no arguments leaves out rows marked Deleted, so only live details
            // count. For example, details of 4 and 6 against a master quantity of 10 pass, but 4
            // and 5 throw before anything is saved.
            foreach (DataRow dr in aEntity.DRProcessingDOTable.Select())
            {
                DeliveryRequestProcessingDODeliveryQty = DeliveryRequestProcessingDODeliveryQty + Convert.ToDecimal(dr["DeliveryQty"]);
            }


            if (aEntity.DeliveryQty != DeliveryRequestProcessingDODeliveryQty)
            {
                throw new BusinessFlowException(Localizer.GetString(BusinessFlowStringId.ErrorMsg_DetailDeliveryQtyNotMatchWithMasterDeliveryQty));
            }


            // Copied before the save so the audit still sees each row's state and original values,
            // whatever the save step does to the live table.
            DeliveryRequestProcessingDOTable = aEntity.DRProcessingDOTable.Copy();
            originalRemark = aEntity.OriginalRemark.ToString();
            remark = aEntity.Remark.ToString();

            #region Long Process

            // If this step throws, no audit entry is written.
            SavePreDRProcessingDb(aEntity);

            #endregion

            auditTrailTitle = Localizer.GetString(BusinessFlowStringId.EditPreDeliveryRequest);
            #region Audit Trail

            // When the remark is unchanged, the message starts empty and holds only the detail
            // lines.
            if (remark!= originalRemark)
                auditTrailMessage = Localizer.GetString(BusinessFlowStringId.ChangeRemarkFrom, originalRemark, remark);
            

            foreach (DataRow dr in DeliveryRequestProcessingDOTable.Rows)
            {
                // Rows added through NewDetail and not deleted arrive here as Added and are logged
                // with their KIV and quantity.
                if (dr.RowState == DataRowState.Added)
                {
                    auditTrailMessage = auditTrailMessage + Localizer.GetString(BusinessFlowStringId.NewDetail_KIV_DeliveryQty, dr["KIV"], dr["DeliveryQty"].ToString());
                }

                if (dr.RowState == DataRowState.Modified)
                {
                    auditTrailMessage = auditTrailMessage + Localizer.GetString(BusinessFlowStringId.EditDetail) + " - ";
                    // Only fields that changed are named. For example, quantity 5 edited to 7 with
                    // KIV untouched appends the edit text, then "DeliveryQty: 7 ." and a newline.
                    if (dr["KIV"].ToString() != dr["KIV", DataRowVersion.Original].ToString())
                    {
                        auditTrailMessage = auditTrailMessage + "KIV: " + dr["KIV"] + " ";
                    }
                    if (Convert.ToDecimal(dr["DeliveryQty"]) != Convert.ToDecimal(dr["DeliveryQty", DataRowVersion.Original]))
                    {
                        auditTrailMessage = auditTrailMessage + Localizer.GetString(BusinessFlowStringId.DeliveryQty) + ": " + dr["DeliveryQty"] + " ";
                    }

                    auditTrailMessage = auditTrailMessage + "." + Environment.NewLine;
                }

                // No column is read here, because a deleted row has no current values, so only
                // fixed text is logged.
                if (dr.RowState == DataRowState.Deleted)
                {
                    auditTrailMessage = auditTrailMessage + Localizer.GetString(BusinessFlowStringId.DeleteDetail) + Environment.NewLine;
                }
            }

            // One Modify entry per save, keyed on the master DocKey, holding all detail changes
            // together.
            CYDETOR.TelroNex.Common.AuditTrail.Log(myDBSetting, "R2", (Int64)aEntity.DocKey, CYDETOR.TelroNex.Common.AuditTrail.EventType.Modify, auditTrailTitle, auditTrailMessage);
            #endregion
        }

        /// <summary>
        /// Deletes the requests marked for deletion and logs each of them.
        /// </summary>
        public void DeleteDRProcessing(PreDRProcessingEntities aEntities)
        {
            DataRow[] DRDeleted;
            string auditTrailTitle = "", auditTrailMessage = "";

            // Passing empty filter and sort with DataViewRowState.Deleted returns only rows marked
            // Deleted. The copy keeps them readable after the delete step runs.
            DRDeleted = aEntities.Data.Tables["DeliveryRequestProcessing"].Copy().Select("", "", DataViewRowState.Deleted);

            #region Long Process
            DeleteDRProcessingDb(aEntities);
            #endregion

            auditTrailTitle = Localizer.GetString(BusinessFlowStringId.DeletePreDeliveryRequest);
            // Every deleted row is logged.
            foreach (DataRow aRow in DRDeleted)
            {
                // Deleted rows are read through their Original version, since they no longer have
                // current values.
                auditTrailMessage = Localizer.GetString(BusinessFlowStringId.Item_RequestQty_SODocKey_SODtlKeyDeleted, aRow["ItemCode", DataRowVersion.Original].ToString(), aRow["DeliveryQty", DataRowVersion.Original].ToString(), aRow["SODocKey", DataRowVersion.Original].ToString(), aRow["SODtlKey", DataRowVersion.Original].ToString());
                CYDETOR.TelroNex.Common.AuditTrail.Log(myDBSetting, "R2", Convert.ToInt64(aRow["DocKey", DataRowVersion.Original]), CYDETOR.TelroNex.Common.AuditTrail.EventType.Cancel, auditTrailTitle, auditTrailMessage);
            }
        }

        /// <summary>
        /// Returns whatever key SaveDODb produces; the base implementation gives -1.
        /// </summary>
        public Int64 SaveDO(DeliveryOrderEntities aEntities)
        {
            // Set before the call so that SaveDODb can read it.
            mySaveDOEntities = aEntities;
            return SaveDODb(aEntities);
        }
        #region Virtual Function - Factory Pattern Supporting

        /// <summary>
        /// Each of these loaders returns null here, and only an overriding subclass produces data.
        /// </summary>
        public virtual DeliveryOrderEntities LoadDODRProcessingByDebtor(string debtor) 
        {
            return null;
        }
        
        public virtual DataSet LoadCmdForm()
        {
            return null;
        }

        public virtual PreDRProcessingEntities LoadPreDRProcessing(PreDRProcessingAction aAction, DRProcessingSearchCriteria aCriteria, bool isShowUnfinishProcessingOnly)
        {
            return null;
        }

        public virtual DRProcessingEntity LoadPreDRDetail(DRProcessingEntity aEntity)
        {
            return null;
        }

        #endregion

        #region Virtual Function - Template Pattern Supporting
        /// <summary>
        /// The storage steps called by the public methods above; the base versions do nothing.
        /// </summary>
        protected internal virtual void SavePreDRProcessingDb(DRProcessingEntity aEntity)
        {
        }

        protected internal virtual void DeleteDRProcessingDb(PreDRProcessingEntities aEntities)
        { 
        }

        protected internal virtual Int64 SaveDODb(DeliveryOrderEntities aEntities)
        {
            return -1;
        }
        #endregion
    }
}
