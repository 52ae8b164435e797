/*
 * Wraps one delivery-request processing row and manages the DO rows split from it. Scalar
 * properties read and write the row in place, while the Original* properties read
 * DataRowVersion.Original to expose the last accepted values. NewDetail, GetDetail and
 * DeleteDetail work on the DO table found by name in the shared DataSet, and hand back
 * DRProcessingDOEntity wrappers over the same DataSet and DBSetting. NewDetail takes keys, item
 * and rate from this row and a remaining quantity from LeftOutQty. The add and delete rules look
 * at the whole DO table, not only at rows keyed to this request.
 */
using System;
using System.Text;
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.Authentication;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.BusinessFlow.DRProcessing
{
    public class DRProcessingEntity
    {
        private DataRow myRow;
        private DataSet myData;
        private DBSetting myDBSetting;

        public DataTable DRProcessingTable
        {
            get { return myRow.Table; }
        }
        public DataSet Data
        {
            set { myData = value; }
            get { return myData; }
        }
        public DataTable DRProcessingDOTable
        {
            // Resolved by name in the current Data on each access, so replacing Data redirects all
            // the DO-detail methods.
            get { return this.Data.Tables[PreDRProcessingEntities.DRPROCESSINGDOTABLENAME]; }
 	    }

        public long DocKey
        {
            get { return Convert.ToInt64(myRow["DocKey"]); }
        }
        public long SODtlKey
        {
            get { return Convert.ToInt64(myRow["SODtlKey"]); }
        }
        public long SODocKey
        {
            get { return Convert.ToInt64(myRow["SODocKey"]); }
        }
        public string ItemCode
        {
            set { myRow["ItemCode"] = value; }
            get { return myRow["ItemCode"].ToString(); }
        }
        public string Description
        {
            set { myRow["Description"] = value; }
            get { return myRow["Description"].ToString(); }
        }
        public string FurtherDescription
        {
            set { myRow["FurtherDescription"] = value; }
            get { return myRow["FurtherDescription"].ToString(); }
        }
        public string DeliveryDate
        {
            set { myRow["DeliveryDate"] = value; }
            get { return myRow["DeliveryDate"].ToString(); }
        }
        public string Location
        {
            set { myRow["Location"] = value; }
            get { return myRow["Location"].ToString(); }
        }
        public string ProjNo
        {
            set { myRow["ProjNo"] = value; }
            get { return myRow["ProjNo"].ToString(); }
        }
        public string DeptNo
        {
            set { myRow["DeptNo"] = value; }
            get { return myRow["DeptNo"].ToString(); }
        }
        public string DebtorCode
        {
            set { myRow["DebtorCode"] = value; }
            get { return myRow["DebtorCode"].ToString(); }
        }
        public decimal DeliveryQty
        {
            set { myRow["DeliveryQty"] = value; }
            get { return Convert.ToDecimal(myRow["DeliveryQty"]); }
        }
        public string DeliveryUOM
        {
            set { myRow["DeliveryUOM"] = value; }
            get { return myRow["DeliveryUOM"].ToString(); }
        }
        public decimal DeliveryRate
        {
            set { myRow["DeliveryRate"] = value; }
            get { return Convert.ToDecimal(myRow["DeliveryRate"]); }
        }
        /// <summary>
        /// Stored as text through BooleanToText; PreDRProcessingEntities reads this flag to decide
        /// whether edits to the row's other columns are allowed.
        /// </summary>
        public bool IsAllowOPEdit
        {
            set { myRow["IsAllowOPEdit"] = Convert.BooleanToText(value); }
            get { return Convert.TextToBoolean(myRow["IsAllowOPEdit"]); }
        }
        /// <summary>
        /// Reading DataRowVersion.Original throws for a row that has no original version, such as
        /// one added since the last AcceptChanges; the same holds for the other Original*
        /// properties.
        /// </summary>
        public bool OriginalIsAllowOPEdit 
        {
            get { return Convert.TextToBoolean(myRow["IsAllowOPEdit", DataRowVersion.Original]); }
        }
        public string Remark
        {
            set { myRow["Remark"] = value; }
            get { return myRow["Remark"].ToString(); }
        }
        /// <summary>
        /// Returned raw, so it may be DBNull rather than a string.
        /// </summary>
        public object OriginalRemark
        {
            get { return myRow["Remark", DataRowVersion.Original]; }
        }
        /// <summary>
        /// The setter keeps the full date and time.
        /// </summary>
        public DateTime LastModified 
        {
            set { myRow["LastModified"] = value; }
            get { return Convert.ToDateTime(myRow["LastModified"]); }
        }
        public string LastModifiedUserID  
        {
            set { myRow["LastModifiedUserID"] = value; }
            get { return myRow["LastModifiedUserID"].ToString(); }
        }
        public int LastUpdate 
        {
            set { myRow["LastUpdate"] = value; }
            get { return Convert.ToInt32(myRow["LastUpdate"]); }
        }
        public DateTime OriginalLastModified 
        {
            get { return Convert.ToDateTime(myRow["LastModified", DataRowVersion.Original]); }
        }
        public string OriginalLastModifiedUserID
        {
            get { return myRow["LastModifiedUserID", DataRowVersion.Original].ToString(); }
        } 
        public int OriginalLastUpdate 
        {
            get { return Convert.ToInt32(myRow["LastUpdate", DataRowVersion.Original]); }
        }

        /// <summary>
        /// Internal: instances come from PreDRProcessingEntities.GetDetail and
        /// DRProcessingDOEntity.GetRefDRProcessing.
        /// </summary>
        internal DRProcessingEntity(DataRow row, DataSet ds, DBSetting dbSetting)
        {
            myRow = row;
            myData = ds;
            myDBSetting = dbSetting;
        }

        public DRProcessingDOEntity NewDetail()
        {
            DataRow drpDORow;

            if (DRProcessingDOTable.Rows.Count > 0)
            {
                // The flag ends false only when some current DO row still has DBNull in DODocKey.
                // If every row already has a DO, or Select returns no rows, the add is refused.
                bool hasBlankGenDO = true;
                foreach (DataRow row in DRProcessingDOTable.Select())
                {
                    if (row["DODocKey"] is DBNull)
                    {
                        hasBlankGenDO = false;
                        break;
                    }
                    else
                    {
                        hasBlankGenDO = true;
                    }
                }

                if (hasBlankGenDO)
                {
                    throw new BusinessFlowException(Localization.Localizer.GetString(BusinessFlowStringId.ErrorMsg_CannotAddNewCauseGenerateDO));
                }
            } 

            drpDORow = DRProcessingDOTable.NewRow();
            drpDORow.BeginEdit();

            // The new DocKey is drawn from the registry's global key counter rather than derived
            // from rows in the table.
            drpDORow["DocKey"] = DBRegistry.Create(myDBSetting).IncOne(new GlobalUniqueKey());
            drpDORow["DRPKey"] = this.DocKey;
            drpDORow["SODocKey"] = this.SODocKey;
            drpDORow["SODtlKey"] = this.SODtlKey;
            drpDORow["ItemCode"] = myRow["ItemCode"];
            drpDORow["DeliveryUOM"] = myRow["DeliveryUOM"];
            drpDORow["DeliveryRate"] = myRow["DeliveryRate"];
            // Computed before the row is added, so the new row's own quantity is not part of the
            // sum.
            drpDORow["DeliveryQty"] = LeftOutQty();
            drpDORow["KIV"] = 'F';

            drpDORow["CreatedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            drpDORow["CreatedTimeStamp"] = DateTime.Now;
            drpDORow["LastModified"] = DateTime.Now;
            drpDORow["LastModifiedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            // New rows start at LastUpdate 1, with created and modified stamps from the current
            // login user and local time.
            drpDORow["LastUpdate"] = 1;  

            // EndEdit before Rows.Add commits the values to the detached row, so the add carries
            // them.
            drpDORow.EndEdit();

            DRProcessingDOTable.Rows.Add(drpDORow);
            return new DRProcessingDOEntity(drpDORow, myData, myDBSetting);
        }

        /// <summary>
        /// Subtracts the DeliveryQty of every current DO row from this request's DeliveryQty and
        /// floors the result at zero. For a request of 100 with DO rows of 30 and 50 it returns 20,
        /// and with rows totalling 120 it returns 0.
        /// </summary>
        private decimal LeftOutQty()
        {
            decimal tempQty = 0;
            foreach (DataRow row in DRProcessingDOTable.Select())
            {
                tempQty += Convert.ToDecimal(row["DeliveryQty"]);
            }

            decimal retVal = this.DeliveryQty - tempQty;
            if (retVal > 0)
            {
                return retVal;
            }
            else
            {
                return 0.0M;
            }
        }

        public DRProcessingDOEntity GetDetail(long docKey)
        {
            // Returns null when no DO row has this key; Find needs a primary key on the table.
            DataRow drpDORow = DRProcessingDOTable.Rows.Find(docKey);
            if (drpDORow == null)
            {
                return null;
            }
            return new DRProcessingDOEntity(drpDORow, myData, myDBSetting);
        }
        public void DeleteDetail(long docKey)
        {
            // Counts current rows across the whole DO table, so deletion is refused while one or
            // none remain.
            if (DRProcessingDOTable.Select().Length <= 1)
            {
                throw new BusinessFlowException(Localization.Localizer.GetString(BusinessFlowStringId.ErrorMsg_CannotDeleteIfHaveOnlyOneRecord));
            }

            DataRow drpDORow = DRProcessingDOTable.Rows.Find(docKey);
            // An unknown key is ignored without error.
            if (drpDORow != null)
            {
                if (!(drpDORow["DODocKey"] is DBNull))
                {
                    throw new BusinessFlowException(Localization.Localizer.GetString(BusinessFlowStringId.ErrorMsg_CannotDeleteCauseGenerateDO));
                }
                else
                {
                    // Delete marks an existing row as Deleted for a later update, while a row
                    // added since the last accept is removed outright.
                    drpDORow.Delete();
                }
            }
        }
    }
}
