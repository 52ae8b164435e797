/*
 * Read-only wrapper over one ItemGroup row fetched by CommonRecordUtils.GetItemGroup. Besides the
 * group code, descriptions and note, it exposes the seven sales and purchase code columns stored
 * for the group, each read as plain text.
 */
using System.Data;

namespace CYDETOR.TelroNex.Data
{
    public class ItemGroupRecord : BaseRecord
    {
        internal ItemGroupRecord(DataRow row)
            : base(row)
        {
        }

        /// <summary>
        /// This is the code that an item's ItemGroup column holds.
        /// </summary>
        public string ItemGroup
        {
            get
            {
                return this.myRow["ItemGroup"].ToString();
            }
        }

        public string Description
        {
            get
            {
                return this.myRow["Description"].ToString();
            }

        }

        public string Desc2
        {
            get
            {
                return this.myRow["Desc2"].ToString();
            }
        }

        public string Note
        {
            get
            {
                return this.myRow["Note"].ToString();
            } 
        }

        /// <summary>
        /// The seven code columns from here on are returned as stored. This class does not check
        /// that they point at existing records, and a blank column gives an empty string.
        /// </summary>
        public string SalesCode
        {
            get
            {
                return this.myRow["SalesCode"].ToString();
            }
        }

        public string CashSalesCode
        {
            get
            {
                return this.myRow["CashSalesCode"].ToString();
            }
        }

        public string SalesReturnCode
        {
            get
            {
                return this.myRow["SalesReturnCode"].ToString();
            }
        }

        public string SalesDiscountCode
        {
            get
            {
                return this.myRow["SalesDiscountCode"].ToString();
            }
        }

        /// <summary>
        /// Purchase-side codes mirror the sales-side ones, with a code for purchases, returns and
        /// discounts.
        /// </summary>
        public string PurchaseDiscountCode
        {
            get
            {
                return this.myRow["PurchaseDiscountCode"].ToString();
            }
        }

        public string PurchaseCode
        {
            get
            {
                return this.myRow["PurchaseCode"].ToString();
            }
        }

        public string PurchaseReturnCode
        {
            get
            {
                return this.myRow["PurchaseReturnCode"].ToString();
            }
        }
    }
}
