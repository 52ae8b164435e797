using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.BusinessFlow.PRProcessing
{
	/// <summary>
	/// The class is use to do PRProcessing data acess
	/// </summary>
	public class PRProcessingDataAccess
	{
		#region instance attribute

		protected DBSetting myDBSetting;

        protected Form myFormOwner;
        protected PurchaseOrderEntities mySavePOEntities;
		protected UserAuthentication myUserAuthentication;

		/// <summary>
		/// Set or get PRProcessingDataAccess's owner, this property use to set owner form of message dialog 
		/// </summary>
        public Form FormOwner
		{
            set { myFormOwner = value; }
            get { return myFormOwner; }
		}
		#endregion instance attribute

		#region constructor 

		// This protected constructor is ban user to create instance of PRProcessingDataAccess by new
        protected PRProcessingDataAccess()
		{
            myFormOwner = null;
            mySavePOEntities = null;
		}

		/// <summary>
		/// Factory method which will create a instance of PRProcessingDataAccess with the database setting.
		/// </summary>
		/// <param name="dbSetting">database setting use to create DataAccess</param>
		/// <returns>the instance of PRProcessingDataAccess which you want to create</returns>
        public static PRProcessingDataAccess Create(DBSetting dbSetting)
		{
			// First,create a variable inventoryDataAccess hold the instance of PRProcessingDataAccess
            PRProcessingDataAccess inventoryDataAccess = null;

			// if server type is SQL
			if (dbSetting.ServerType == DBServerType.SQL)
			{
				// then create a instance of PRProcessingDataAccessSql
                inventoryDataAccess = new PRProcessingDataAccessSql();
			}
			else
			{
				// else raise a ArgumentException
				dbSetting.ThrowServerTypeNotSupportedException();
			}

			// initialize the instance's db setting with the setting of parameter
            inventoryDataAccess.myDBSetting = dbSetting;
			inventoryDataAccess.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			// return the instance of PRProcessingDataAccess which you create
            return inventoryDataAccess;
		}
		#endregion constructor 

		#region public save method
		/// <summary>
		/// Save a PRProcessing record with detail add, edit and delete to database
		/// </summary>
		/// <param name="aEntity">The PRProcessingEntity which want to save</param>
		public void SavePrePRProcessing(PRProcessingEntity aEntity)
        {
            // Sum of OrderQty over current split rows; Select() with no arguments skips deleted
            // rows. E.g. request 10 split 6 and 4 gives 10 and passes.
            decimal totalOrderQty = new decimal();
            foreach (DataRow poRow in aEntity.PRProcessingPOTable.Select())
            {
                totalOrderQty = totalOrderQty + CYDETOR.Data.Convert.ToDecimal(poRow["OrderQty"]);
            }

            // The splits must add up exactly to the requested quantity, otherwise nothing is
            // saved.
            if (aEntity.RequestQty != totalOrderQty)
            {                
                throw new BusinessFlowException(Localizer.GetString(BusinessFlowStringId.ErrorMsg_OrderQtyNotMatchWithRequestQty));
            }

            // Copied before saving because the save may accept changes and reset row states, which
            // the log below reads to tell added, modified and deleted rows apart.
            DataTable copyPOTable = aEntity.PRProcessingPOTable.Copy();
            string originalRemark = aEntity.OriginalRemark.ToString();
            string currentRemark = aEntity.Remark.ToString();
            
            SavePrePRProcessingDb(aEntity);
             
            // Log Here
            string txnName = Localizer.GetString(BusinessFlowStringId.EditPrePurchaseRequest);

            string txnDesc = "";

            if (currentRemark != originalRemark)
            {
                txnDesc = Localizer.GetString(BusinessFlowStringId.ChangeRemarkFrom, originalRemark, currentRemark);
            }

            // Detail Row
            foreach (DataRow detailRow in copyPOTable.Rows)
            {
                if (detailRow.RowState == DataRowState.Added)
                {
                    // Got Added New Row

                    txnDesc = txnDesc + Localizer.GetString(BusinessFlowStringId.NewDetail_Creditor,
                        detailRow["CreditorCode"],
                        detailRow["KIV"],
                        detailRow["OrderQty"].ToString());

                }

                if (detailRow.RowState == DataRowState.Modified)
                {
                    // Got Detail Modify
                    txnDesc = txnDesc + Localizer.GetString(BusinessFlowStringId.EditDetail) + " - ";

                    if (detailRow["CreditorCode"].ToString() != detailRow["CreditorCode", DataRowVersion.Original].ToString())
                    {
                        txnDesc = txnDesc + Localizer.GetString(BusinessFlowStringId.Creditor) + ": " + detailRow["CreditorCode"] + " ";
                    }
                    
                    if (detailRow["KIV"].ToString() != detailRow["KIV", DataRowVersion.Original].ToString())
                    {
                        txnDesc = txnDesc + Localizer.GetString(BusinessFlowStringId.KIV) + ": " + detailRow["KIV"] + " ";
                    }

                    // Quantities are compared as whole numbers here, so a change only in the
                    // fractional part is not logged.
                    if (CYDETOR.Data.Convert.ToInt32(detailRow["OrderQty"]) != CYDETOR.Data.Convert.ToInt32(detailRow["OrderQty", DataRowVersion.Original]))
                    {
                        txnDesc = txnDesc + Localizer.GetString(BusinessFlowStringId.OrderQty) + ": " + detailRow["OrderQty"] + " ";
                    }

                    txnDesc = txnDesc + "." + Environment.NewLine;                
                }

                // A deleted row's current values cannot be read, so only a generic line is logged.
                if (detailRow.RowState == DataRowState.Deleted)
                {
                    txnDesc = txnDesc + Localizer.GetString(BusinessFlowStringId.DeleteDetail) + Environment.NewLine;                    
                }
            }
                    
            // Logged only after the database save returns, so a failed save writes no audit entry.
            AuditTrail.Log(myDBSetting, "R1", aEntity.DocKey, AuditTrail.EventType.Edit, txnName, txnDesc);



		}

        public void DeletePRProcessing(PrePRProcessingEntities aEntities)
		{
            // Deleted rows are copied before deletion, whose own changes may leave them
            // unreadable; every deleted row is logged.
            DataRow[] copyRowArray = aEntities.Data.Tables["PurchaseRequestProcessing"].Copy().Select("", "", DataViewRowState.Deleted);

            DeletePRProcessingDb(aEntities);

            // Add AuditTrail
            string txnName = Localizer.GetString(BusinessFlowStringId.DeletePrePurchaseRequest);

            foreach (DataRow copyRow in copyRowArray)
            {
                // Values come from the Original version because deleted rows have no current version.
                string txnDesc = Localizer.GetString(BusinessFlowStringId.ItemDeleted,
                    copyRow["ItemCode", DataRowVersion.Original].ToString(),
                    copyRow["RequestQty", DataRowVersion.Original].ToString(),
                    copyRow["FromDocKey", DataRowVersion.Original].ToString(),
                    copyRow["FromDtlKey", DataRowVersion.Original].ToString(),
                    copyRow["FromDocType", DataRowVersion.Original].ToString());


                AuditTrail.Log(myDBSetting, "R1", CYDETOR.Data.Convert.ToInt64(copyRow["DocKey", DataRowVersion.Original]), AuditTrail.EventType.Delete, txnName, txnDesc);
            }
		}

        /// <summary>
        /// The method save a PurchaseOrder record to database, and return its DocKey
        /// </summary>
        /// <param name="aEntities">The PurchaseOrderEntities which want to save</param>
        /// <returns> DocKey of the PurchaseOrder record which is saved</returns>
        public long SavePO(PurchaseOrderEntities aEntities)
        {
            // The entity is kept on the instance before the save so it can be reached after
            // SavePODb.
            mySavePOEntities = aEntities;
            return SavePODb(aEntities);
        }

		#endregion public save method

		#region abstract methods

        public virtual PurchaseOrderEntities LoadPOPRProcessingPOByCreditor(string creditor)
        {
			return null;
        }

        public virtual DataSet LoadCmdForm()
        {
            return null;
        }

        public virtual PrePRProcessingEntities LoadPrePRProcessing(PrePRProcessingAction aAction, PRProcessingSearchCriteria aCriteria, bool isShowUnfinishProcessingOnly)
        {
            return null;                        
        }

        public virtual PRProcessingEntity LoadPrePRDetail(PRProcessingEntity aEntity)
        {
            return null;            
        }

        /// <summary>
        /// The base version reports true; the SQL subclass supplies the actual check.
        /// </summary>
        public virtual bool PrePRHadPrint(long aDocKey, string aDocType)
        {
            return true;
        }

        #endregion abstract methods

		#region protected save method

        /// <summary>
        /// Save a PRProcessing record with detail add, edit and delete to database
        /// </summary>
        /// <param name="aEntity">The PRProcessingEntity which want to save</param>
        protected internal virtual void SavePrePRProcessingDb(PRProcessingEntity aEntity)
		{
		}

        protected internal virtual void DeletePRProcessingDb(PrePRProcessingEntities aEntities)
		{
		}

        /// <summary>
        /// The method save a PurchaseOrder record to database, and return its DocKey
        /// </summary>
        /// <param name="aEntities">The PurchaseOrderEntities which want to save</param>
        /// <returns> DocKey of the PurchaseOrder record which is saved</returns>
        protected internal virtual long SavePODb(PurchaseOrderEntities aEntities)
        {
            // The base version saves nothing and returns -1 as the DocKey.
            return -1;
        }
		
		#endregion protected save method
	}
}
