/*
 * Exposes the master row of an ItemPackageMaintainance document as typed properties and gives
 * indexed access to its detail rows as ItemPackageDetailRecord objects. The detail rows are
 * captured as an array when the record is built, so GetDetailRecord and DetailCount reflect that
 * snapshot. Only NewDetail refreshes it; rows added or deleted on the document by other means are
 * not seen until a new record is built.
 */
using System;
using CYDETOR.TelroNex.Data;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Misc;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock.ItemPackage
{    
    public class ItemPackageMasterRecord : BaseRecord
    {
        ItemPackageMaintainance myItemPackage;
        DataRow[] myDetailRows;

        internal ItemPackageMasterRecord(ItemPackageMaintainance doc)
            : base(doc.MasterRow)
        {
            myItemPackage = doc;
            myDetailRows = doc.GetValidDetailRows();
        }

        #region Detail Access Functions
        /// <summary>
        /// The index is into the Seq-ordered snapshot; an index outside 0 to DetailCount minus 1
        /// throws from the array access.
        /// </summary>
        public ItemPackageDetailRecord GetDetailRecord(int index)
        {
            return new ItemPackageDetailRecord(myDetailRows[index]);
        }

        public int DetailCount
        {
            get
            {
                return myDetailRows.Length;
            }
        }

        public ItemPackageDetailRecord NewDetail()
        {
            // AddDetail returns null in View mode, so this returns null unless the package is in
            // Edit or New mode.
            ItemPackageMaintainanceDetail result = myItemPackage.AddDetail();
            if (result == null)
                return null;
            // The snapshot is refreshed after the add so that DetailCount and GetDetailRecord
            // include the new row.
            myDetailRows = myItemPackage.GetValidDetailRows();
            return new ItemPackageDetailRecord(result.DetailRow);
        }
        #endregion

        public DBString PackageCode
        {
            get
            {
                return Convert.ToDBString(myRow["PackageCode"]);
            }
            set
            {
                myRow["PackageCode"] = CYDETOR.Data.Convert.ToDBString (value);
            }
        }

        public DBString Description
        {
            get
            {
                return Convert.ToDBString(myRow["Description"]);
            }
            set
            {
                myRow["Description"] =CYDETOR.Data.Convert.ToDBString (value);
            }
        }

        public decimal  QtyLimit
        {
            get
            {
                return Convert.ToDecimal(myRow["QtyLimit"]);
            }
            set
            {
                myRow["QtyLimit"] = Convert.ToDecimal(value); 
            }
        }

        /// <summary>
        /// Unlike QtyLimit and SoldQty, OpeningQty and PurchasedQty store the decimal as given,
        /// without passing it through Convert.
        /// </summary>
        public decimal  OpeningQty
        {
            get
            {
                return Convert.ToDecimal(myRow["OpeningQty"]);
            }
            set
            {
                myRow["OpeningQty"] =  value;
            }
        }

        public decimal PurchasedQty
        { 
            get
            {
                return Convert.ToDecimal(myRow["PurchasedQty"]);
            }
            set
            {
                myRow["PurchasedQty"] =  value ;
            }
        }

        public decimal  SoldQty
        {
            get
            {
                return Convert.ToDecimal(myRow["SoldQty"]);
            }
            set
            {
                myRow["SoldQty"] = Convert.ToDecimal(value);
            }
        }

        /// <summary>
        /// Only the date part is stored, so any time of day is dropped and the value is saved as
        /// midnight of the same day.
        /// </summary>
        public DateTime ExpiryDate
        {
            get
            {
                return Convert.ToDateTime(myRow["ExpiryDate"]);
            }
            set
            {
                myRow["ExpiryDate"] = value.Date;
            }
        }

        public DBString UserUOM
        {
            get
            {
                return Convert.ToDBString(myRow["UserUOM"]);
            }
            set
            {
                myRow["UserUOM"] = Convert.ToDBString(value);
            }
        }

        /// <summary>
        /// Non-empty text is converted to Arial rich text before it is stored; null is stored
        /// through ToDBObject.
        /// </summary>
        public DBString FurtherDescription
        {
            get
            {
                return Convert.ToDBString(myRow["FurtherDescription"]);
            }
            set
            {
                if (value.HasValue)
                {
                    myRow["FurtherDescription"] = Rtf.ToArialRichText((string)value);
                }
                else
                {
                    myRow["FurtherDescription"] = Convert.ToDBObject(value);
                }
            }
        }




    }


	
}
