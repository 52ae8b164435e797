using System;
using CYDETOR.TelroNex.Settings;
using System.Data;

namespace CYDETOR.TelroNex.Common
{
	/// <summary> 
	///	Class for AutoPrice
	/// </summary>
	public class AutoPrice
	{
		/// <summary>
        ///	Member variable for CYDETOR.Data.DBSetting
		/// </summary>
		protected CYDETOR.Data.DBSetting	myDBSetting;

		/// <summary>
        ///	Member variable for System.Data.DataTable
		/// </summary>
		protected DataTable	mySalesAutoPriceTable;

		/// <summary>
		///	Member variable for System.Data.DataTable
		/// </summary>
		protected DataTable	myPurchaseAutoPriceTable;
        
		/// <summary>
		///	Constructor for AutoPrice
		/// </summary>
		internal AutoPrice()
		{
			// Both tables start with no columns or rows. The base LoadAutoPrice and SaveAutoPrice
			// do nothing.
			mySalesAutoPriceTable = new DataTable("SalesAutoPrice");
			myPurchaseAutoPriceTable = new DataTable("PurchaseAutoPrice");
		}
        /// <summary>
		///	Property to retrieve result of System.Data.DataTable
		/// </summary>
		public DataTable SalesAutoPriceTable
		{
			get { return mySalesAutoPriceTable; }
		}
        /// <summary>
		///	Property to retrieve result of System.Data.DataTable
		/// </summary>
		public DataTable PurchaseAutoPriceTable
		{
			get { return myPurchaseAutoPriceTable; }
		}

        /// <summary>
        /// Only DBServerType.SQL is accepted; any other server type throws ArgumentException. The
        /// DBSetting is assigned after construction because the constructor takes no arguments.
        /// </summary>
        public static AutoPrice Create(CYDETOR.Data.DBSetting aDbSetting)
        {
            AutoPrice autoPrice;

            if (aDbSetting.ServerType == CYDETOR.Data.DBServerType.SQL)
                autoPrice = new AutoPriceSQL();
            else
                throw new System.ArgumentException("Server type: " + aDbSetting.ServerType + " not supported.");

            autoPrice.myDBSetting = aDbSetting;

            return autoPrice;
        }

        /// <summary>
        /// The base version does nothing, so loading must come from an override.
        /// </summary>
        public virtual void LoadAutoPrice()
        {
        }
        public virtual void SaveAutoPrice()
        {
        }

	}

}
