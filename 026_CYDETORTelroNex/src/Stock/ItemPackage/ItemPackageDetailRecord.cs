/*
 * Presents one item package detail row as typed properties. Each getter converts a column value
 * from the DataRow held by BaseRecord, and each setter writes straight back into that row.
 * Instances are built by ItemPackageMasterRecord over rows of the package's Detail table, so a
 * setter here raises that table's ColumnChanged event. ItemPackageMaintainance then recalculates
 * subtotals and totals as it does for any other edit.
 */
using System;
using CYDETOR.TelroNex.Data;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Misc;
using Convert = CYDETOR.Data.Convert;


namespace CYDETOR.TelroNex.Stock.ItemPackage
{
    public class ItemPackageDetailRecord : BaseRecord 
    {
        internal ItemPackageDetailRecord(DataRow row)
            : base(row)
        {	
        }

        public DBString ItemCode
        {
            get
            {
                return Convert.ToDBString(myRow["ItemCode"]);
            }
            set
            {
                myRow["ItemCode"] = CYDETOR.Data.Convert.ToDBString (value);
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
                myRow["Description"] = CYDETOR.Data.Convert.ToDBString (value);
            }
        }

		/// <summary>
		/// Non-empty text is converted to Arial rich text before it is stored; a null value is
		/// stored through ToDBObject instead of being converted.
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

        public DBString UOM
        {
            get
            {
                return Convert.ToDBString(myRow["UOM"]);
            }
            set
            {
                myRow["UOM"] = Convert.ToDBString(value);
            }
        }

        /// <summary>
        /// Unlike ItemPackageMaintainanceDetail.Qty, this setter applies no quantity rounding from
        /// DecimalSetting. Writing Qty, like UnitPrice, sends the row through the detail
        /// column-changed recalculation unless that is suppressed.
        /// </summary>
        public decimal Qty
        {
            get
            {
                return Convert.ToDecimal(myRow["Qty"]);
            }
            set
            {
                myRow["Qty"] = Convert.ToDecimal(value);
            }
        }

        public decimal UnitPrice
        {
            get
            {
                return Convert.ToDecimal(myRow["UnitPrice"]);
            }
            set
            {
                myRow["UnitPrice"] = Convert.ToDecimal(value);
            }
        }

        /// <summary>
        /// A SubTotal set here is not checked against Qty times UnitPrice; the detail handler only
        /// recomputes the master totals from it.
        /// </summary>
        public decimal SubTotal
        {
            get
            {
                return Convert.ToDecimal(myRow["SubTotal"]);
            }
            set
            {
                myRow["SubTotal"] = Convert.ToDecimal(value);
            }
        }

        public decimal PurchaseSubTotal
        {
            get
            {
                return Convert.ToDecimal(myRow["PurchaseSubTotal"]);
            }
            set
            {
                myRow["PurchaseSubTotal"] = Convert.ToDecimal(value);
            }
        }

        public CYDETOR.Data.DBBoolean PrintOut
        {
            get
            {
                return (CYDETOR.Data.DBBoolean)Convert.ToBoolean(myRow["PrintOut"]);
            }
            set
            {
                myRow["PrintOut"] = Convert.ToBoolean(value);
            }
        }





 


        /// <summary>
        /// Seq is the sort key of the detail view and of GetValidDetailRows, so changing it moves
        /// the row in both orderings.
        /// </summary>
        public int Seq
        {
            get
            {
                return Convert.ToInt32(myRow["Seq"]);
            }
            set
            {
                myRow["Seq"] = Convert.ToInt32(value);
            }
        }

		
	}

	
}
