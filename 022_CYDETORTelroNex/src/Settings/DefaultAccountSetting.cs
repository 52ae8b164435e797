/*
 * Supplies the default account numbers for sales, cash sales, sales returns, sales discounts,
 * purchases, purchase returns and purchase discounts, with one shared instance per connection
 * string. Each number is read from the registry on first access and then cached. Load clears that
 * cache so the next access reads again. GetOrCreate keeps the instance bound to the latest
 * caller's DBSetting and a registry built from it.
 */
using System.Collections;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Settings
{
    public class DefaultAccountSetting
    {
        /// <summary>
        /// Static and shared by all callers, keyed by connection string; it is accessed only under
        /// GetOrCreate's lock.
        /// </summary>
        private static Hashtable myHashTable = new Hashtable();
        private DBSetting myDBSetting = null;
        /// <summary>
        /// Every lazy getter reads through this registry object, so rebinding it in GetOrCreate
        /// changes where later reads go. Numbers already cached are not re-read.
        /// </summary>
        private DBRegistry myReg = null;

        internal DefaultAccountSetting(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myReg = DBRegistry.Create(myDBSetting);
        }

        /// <summary>
        /// The stored instance is rebound to the DBSetting and registry of the latest caller,
        /// whatever the transaction level it was first created with.
        /// </summary>
        public static DefaultAccountSetting GetOrCreate(DBSetting dbSetting)
        {
            lock (myHashTable.SyncRoot)
            {
                if (myHashTable.ContainsKey(dbSetting.ConnectionString))
                {
                    DefaultAccountSetting cached = (DefaultAccountSetting)myHashTable[dbSetting.ConnectionString];
                    // This is a reference comparison, so a different DBSetting object for the same
                    // connection string also triggers rebinding and a new registry.
                    if (!object.ReferenceEquals(cached.myDBSetting, dbSetting))
                    {
                        cached.myDBSetting = dbSetting;
                        cached.myReg = DBRegistry.Create(dbSetting);
                    }
                    return cached;
                }
                DefaultAccountSetting result = new DefaultAccountSetting(dbSetting);
                myHashTable.Add(dbSetting.ConnectionString, result);
                return result;
            }
        }

        /// <summary>
        /// Only resets the caches to null and reads nothing here; the registry is queried by the
        /// next getter call.
        /// </summary>
        public void Load()
        {
            mySaleAccNo = null;
            myCashSaleAccNo = null;
            mySaleReturnAccNo = null;
            mySaleDiscountAccNo = null;
            myPurchaseAccNo = null;
            myPurchaseReturnAccNo = null;
            myPurchaseDiscountAccNo = null;
        }

        /// <summary>
        /// Null means the number has not been read yet. If the registry itself returns null, the
        /// field stays null and every access queries the registry again. The same pattern holds for
        /// each account field below.
        /// </summary>
        private string mySaleAccNo = null;
        public string SaleAccNo
        {
            get
            {
                if (mySaleAccNo == null) { mySaleAccNo = myReg.GetString(new TelroNex.RegistryID.DefaultAccount.SaleAccountID()); }
                return mySaleAccNo;
            }
        }

        private string myCashSaleAccNo = null;
        public string CashSaleAccNo
        {
            get
            {
                if (myCashSaleAccNo == null) { myCashSaleAccNo = myReg.GetString(new TelroNex.RegistryID.DefaultAccount.CashSaleAccountID()); }
                return myCashSaleAccNo;
            }
        }

        private string mySaleReturnAccNo = null;
        public string SaleReturnAccNo
        {
            get
            {
                if (mySaleReturnAccNo == null) { mySaleReturnAccNo = myReg.GetString(new TelroNex.RegistryID.DefaultAccount.SalesReturnAccountID()); }
                return mySaleReturnAccNo;
            }
        }

        private string mySaleDiscountAccNo = null;
        public string SaleDiscountAccNo
        {
            get
            {
                if (mySaleDiscountAccNo == null) { mySaleDiscountAccNo = myReg.GetString(new TelroNex.RegistryID.DefaultAccount.DiscountAccountID()); }
                return mySaleDiscountAccNo;
            }
        }

        private string myPurchaseAccNo = null;
        public string PurchaseAccNo
        {
            get
            {
                if (myPurchaseAccNo == null) { myPurchaseAccNo = myReg.GetString(new TelroNex.RegistryID.DefaultAccount.PurchaseAccountID()); }
                return myPurchaseAccNo;
            }
        }

        private string myPurchaseReturnAccNo = null;
        public string PurchaseReturnAccNo
        {
            get
            {
                if (myPurchaseReturnAccNo == null) { myPurchaseReturnAccNo = myReg.GetString(new TelroNex.RegistryID.DefaultAccount.PurchaseReturnAccountID()); }
                return myPurchaseReturnAccNo;
            }
        }

        private string myPurchaseDiscountAccNo = null;
        public string PurchaseDiscountAccNo
        {
            get
            {
                if (myPurchaseDiscountAccNo == null) { myPurchaseDiscountAccNo = myReg.GetString(new TelroNex.RegistryID.DefaultAccount.PurchaseDiscountAccountID()); }
                return myPurchaseDiscountAccNo;
            }
        }

    }
}
