/*
 * Holds the decimal-place counts and fixed-width flags used to format quantities, prices, costs,
 * percentages, currency, rates, weights, volumes, member points and footer parameters.
 * SimpleDecimalSetting is a plain settable holder over the same base fields, which its caller
 * fills. DecimalSetting fills them from the database registry and the FOOTER table, and keeps one
 * shared instance per connection string. Its constructor runs Load, and Load can be called again
 * to re-read everything. FormatEncodedCost formats a cost and swaps its characters through a
 * twelve-character table from the registry, unless a script supplies the text first.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Settings
{
    #region SimpleDecimalSetting
    /// <summary>
    /// Nothing here reads the database, so every value stays as the base class leaves it until a
    /// caller assigns it, and the setters do no range checks.
    /// </summary>
    public class SimpleDecimalSetting : BaseDecimalSetting
    {
        public int QuantityDecimal
        {
            get { return myQuantityDecimal; }
            set { myQuantityDecimal = value; }
        }

        public int SalesPriceDecimal
        {
            get { return mySalesPriceDecimal; }
            set { mySalesPriceDecimal = value; }
        }

        public int PurchasePriceDecimal
        {
            get { return myPurchasePriceDecimal; }
            set { myPurchasePriceDecimal = value; }
        }

        public int CostDecimal
        {
            get { return myCostDecimal; }
            set { myCostDecimal = value; }
        }

        public int PercentDecimal
        {
            get { return myPercentDecimal; }
            set { myPercentDecimal = value; }
        }

        public int CurrencyDecimal
        {
            get { return myCurrencyDecimal; }
            set { myCurrencyDecimal = value; }
        }

        public NegativePattern CurrencyNegativePattern
        {
            get { return myCurrencyNegativePattern; }
            set { myCurrencyNegativePattern = value; }
        }

        public int CurrencyRateDecimal
        {
            get { return myCurrencyRateDecimal; }
            set { myCurrencyRateDecimal = value; }
        }

        public int WeightDecimal
        {
            get { return myWeightDecimal; }
            set { myWeightDecimal = value; }
        }

        public int VolumeDecimal
        {
            get { return myVolumeDecimal; }
            set { myVolumeDecimal = value; }
        }

        public int MemberPointDecimal
        {
            get { return myMemberPointDecimal; }
            set { myMemberPointDecimal = value; }
        }

        public int SalesFooter1ParamDecimal
        {
            get { return mySalesFooter1ParamDecimal; }
            set { mySalesFooter1ParamDecimal = value; }
        }

        public int SalesFooter2ParamDecimal
        {
            get { return mySalesFooter2ParamDecimal; }
            set { mySalesFooter2ParamDecimal = value; }
        }

        public int SalesFooter3ParamDecimal
        {
            get { return mySalesFooter3ParamDecimal; }
            set { mySalesFooter3ParamDecimal = value; }
        }

        public int PurchaseFooter1ParamDecimal
        {
            get { return myPurchaseFooter1ParamDecimal; }
            set { myPurchaseFooter1ParamDecimal = value; }
        }

        public int PurchaseFooter2ParamDecimal
        {
            get { return myPurchaseFooter2ParamDecimal; }
            set { myPurchaseFooter2ParamDecimal = value; }
        }

        public int PurchaseFooter3ParamDecimal
        {
            get { return myPurchaseFooter3ParamDecimal; }
            set { myPurchaseFooter3ParamDecimal = value; }
        }

        public bool DisplayFixedSizeQuantityDecimal
        {
            get { return myDisplayFixedSizeQuantityDecimal; }
            set { myDisplayFixedSizeQuantityDecimal = value; }
        }

        public bool DisplayFixedSizeSalesPriceDecimal
        {
            get { return myDisplayFixedSizeSalesPriceDecimal; }
            set { myDisplayFixedSizeSalesPriceDecimal = value; }
        }

        public bool DisplayFixedSizePurchasePriceDecimal
        {
            get { return myDisplayFixedSizePurchasePriceDecimal; }
            set { myDisplayFixedSizePurchasePriceDecimal = value; }
        }

        public bool DisplayFixedSizeCostDecimal
        {
            get { return myDisplayFixedSizeCostDecimal; }
            set { myDisplayFixedSizeCostDecimal = value; }
        }

        public bool DisplayFixedSizePercentageDecimal
        {
            get { return myDisplayFixedSizePercentageDecimal; }
            set { myDisplayFixedSizePercentageDecimal = value; }
        }

        public bool DisplayFixedSizeCurrencyRateDecimal
        {
            get { return myDisplayFixedSizeCurrencyRateDecimal; }
            set { myDisplayFixedSizeCurrencyRateDecimal = value; }
        }

        public bool DisplayFixedSizeWeightDecimal
        {
            get { return myDisplayFixedSizeWeightDecimal; }
            set { myDisplayFixedSizeWeightDecimal = value; }
        }

        public bool DisplayFixedSizeVolumeDecimal
        {
            get { return myDisplayFixedSizeVolumeDecimal; }
            set { myDisplayFixedSizeVolumeDecimal = value; }
        }

        public bool DisplayFixedSizeMemberPointDecimal
        {
            get { return myDisplayFixedSizeMemberPointDecimal; }
            set { myDisplayFixedSizeMemberPointDecimal = value; }
        }

        /// <summary>
        /// Assigning CurrencyDecimal or CurrencyNegativePattern does not rebuild this string,
        /// because here both format strings are independent values; only DecimalSetting.Load
        /// derives them.
        /// </summary>
        public string ZeroCurrencyAsEmptyFormatString
        {
            get { return myZeroCurrencyAsEmptyFormatString; }
            set { myZeroCurrencyAsEmptyFormatString = value; }
        }

        public string ZeroCurrencyAsDashFormatString
        {
            get { return myZeroCurrencyAsDashFormatString; }
            set { myZeroCurrencyAsDashFormatString = value; }
        }

    }
    #endregion

    #region DecimalSetting
    public class DecimalSetting : BaseDecimalSetting
    {
        /// <summary>
        /// Static and shared by every caller, keyed by connection string so each database gets one
        /// instance; it is read and written only inside GetOrCreate's lock.
        /// </summary>
        private static Hashtable myHashTable = new Hashtable();
        private DBSetting myDBSetting = null;
        /// <summary>
        /// Filled on the first FormatEncodedCost call that reaches the table lookup and then kept
        /// for this instance; Load does not clear it.
        /// </summary>
        private string myStockCostEncodeString = null;
        /// <summary>
        /// Created once per instance from the "DecimalSetting" script; FormatEncodedCost asks it
        /// for the encoded cost before using the table.
        /// </summary>
        private Scripting.ScriptObject myDecimalSettingScriptObject = null;

        internal DecimalSetting(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myDecimalSettingScriptObject = Scripting.ScriptManager.CreateObject(myDBSetting, "DecimalSetting");
            // Because the constructor loads, any instance handed out by GetOrCreate already has
            // its values read.
            Load();
        }

        /// <summary>
        /// Returns the cached instance for the connection string, or builds one and caches it.
        /// Building inside the lock stops two threads from each creating an instance for the same
        /// key, which would make the second Hashtable.Add throw.
        /// </summary>
        public static DecimalSetting GetOrCreate(DBSetting dbSetting)
        {
            lock (myHashTable.SyncRoot)
            {
                if (myHashTable.ContainsKey(dbSetting.ConnectionString))
                {
                    DecimalSetting ds = (DecimalSetting)myHashTable[dbSetting.ConnectionString];
                    // The cached instance is rebound only when it holds a DBSetting inside a
                    // transaction and the caller's has none. In every other case the first
                    // DBSetting is kept, and rebinding does not reload any values.
                    if (ds.myDBSetting.TransactionLevel > 0 &&
                        dbSetting.TransactionLevel == 0)
                    {//From Transaction to Non-Transaction
                        ds.myDBSetting = dbSetting;
                    }
                    return ds;
                }
                DecimalSetting result = new DecimalSetting(dbSetting);
                myHashTable.Add(dbSetting.ConnectionString, result);
                return result;
            }
        }

        /// <summary>
        /// Reads each decimal count as a 16-bit registry value and each fixed-size flag as a
        /// boolean, then derives the zero-currency format strings, reads the footer decimals and
        /// sets the rounding mode.
        /// </summary>
        public void Load()
        {
            DBRegistry dbReg = DBRegistry.Create(myDBSetting);
            myQuantityDecimal = dbReg.GetInt16(new RegistryID.DecimalID.QuantityDecimal());
            mySalesPriceDecimal = dbReg.GetInt16(new RegistryID.DecimalID.PriceDecimal());
            myPurchasePriceDecimal = dbReg.GetInt16(new RegistryID.DecimalID.PurchasePriceDecimal());
            myCostDecimal = dbReg.GetInt16(new RegistryID.DecimalID.CostDecimal());
            myPercentDecimal = dbReg.GetInt16(new RegistryID.DecimalID.PercentDecimal());
            myCurrencyDecimal = dbReg.GetInt16(new RegistryID.DecimalID.CurrencyDecimal());
            int negativePattern = dbReg.GetInt16(new RegistryID.DecimalID.CurrencyNegativePattern());
            // Stored values outside 0 to 4 fall back to Minus: a stored 7 gives Minus, while a
            // stored 2 is cast to the enum member whose value is 2.
            if (negativePattern >= 0 && negativePattern <= 4)
            {
                myCurrencyNegativePattern = (NegativePattern)negativePattern;
            }
            else
            {
                myCurrencyNegativePattern = NegativePattern.Minus;
            }
            myCurrencyRateDecimal = dbReg.GetInt16(new RegistryID.DecimalID.CurrencyRateDecimal());
            myWeightDecimal = dbReg.GetInt16(new RegistryID.DecimalID.WeightDecimal());
            myVolumeDecimal = dbReg.GetInt16(new RegistryID.DecimalID.VolumeDecimal());
            myMemberPointDecimal = dbReg.GetInt16(new RegistryID.DecimalID.MemberPointDecimal());
            myDisplayFixedSizeQuantityDecimal = dbReg.GetBoolean(new RegistryID.DecimalID.DisplayFixedSizeQuantityDecimal());
            myDisplayFixedSizeSalesPriceDecimal = dbReg.GetBoolean(new RegistryID.DecimalID.DisplayFixedSizeSalesPriceDecimal());
            myDisplayFixedSizePurchasePriceDecimal = dbReg.GetBoolean(new RegistryID.DecimalID.DisplayFixedSizePurchasePriceDecimal());
            myDisplayFixedSizeCostDecimal = dbReg.GetBoolean(new RegistryID.DecimalID.DisplayFixedSizeCostDecimal());
            myDisplayFixedSizePercentageDecimal = dbReg.GetBoolean(new RegistryID.DecimalID.DisplayFixedSizePercentageDecimal());
            myDisplayFixedSizeCurrencyRateDecimal = dbReg.GetBoolean(new RegistryID.DecimalID.DisplayFixedSizeCurrencyRateDecimal());
            myDisplayFixedSizeWeightDecimal = dbReg.GetBoolean(new RegistryID.DecimalID.DisplayFixedSizeWeightDecimal());
            myDisplayFixedSizeVolumeDecimal = dbReg.GetBoolean(new RegistryID.DecimalID.DisplayFixedSizeVolumeDecimal());
            myDisplayFixedSizeMemberPointDecimal = dbReg.GetBoolean(new RegistryID.DecimalID.DisplayFixedSizeMemberPointDecimal());
            // These two lines must come after the currency decimal count and negative pattern are
            // loaded, since both are inputs. The two strings differ only in the ZeroFormat passed,
            // Empty or Dash.
            myZeroCurrencyAsEmptyFormatString = BuildNumericFormatString(myCurrencyDecimal, myCurrencyNegativePattern, -1, ZeroFormat.Empty, true);
            myZeroCurrencyAsDashFormatString = BuildNumericFormatString(myCurrencyDecimal, myCurrencyNegativePattern, -1, ZeroFormat.Dash, true);
            // Footer decimals come from the FOOTER table, not from the registry.
            LoadFooterDecimal();
            bool bankerRounding = dbReg.GetBoolean(new RegistryID.BankerRounding());
            // With banker's rounding a midpoint goes to the even neighbour, so 2.5 becomes 2 and
            // 3.5 becomes 4. Otherwise midpoints go away from zero, so 2.5 becomes 3 and -2.5
            // becomes -3.
            myMidpointRounding = bankerRounding ? MidpointRounding.ToEven : MidpointRounding.AwayFromZero;
        }

        /// <summary>
        /// Each row's FooterName is compared exactly, case included, with six known names. Rows
        /// with any other name are ignored, a footer with no row keeps its current value, and if a
        /// name appears twice the later row wins.
        /// </summary>
        public void LoadFooterDecimal()
        {
            DataTable footerDT = myDBSetting.GetDataTable("SELECT FooterName, ParamDecimal FROM FOOTER", false);
            foreach (DataRow row in footerDT.Rows)
            {
                if (row["FooterName"].ToString() == "Sales Footer 1")
                { mySalesFooter1ParamDecimal = CYDETOR.Data.Convert.ToInt16(row["ParamDecimal"]); }
                else if (row["FooterName"].ToString() == "Sales Footer 2")
                { mySalesFooter2ParamDecimal = CYDETOR.Data.Convert.ToInt16(row["ParamDecimal"]); }
                else if (row["FooterName"].ToString() == "Sales Footer 3")
                { mySalesFooter3ParamDecimal = CYDETOR.Data.Convert.ToInt16(row["ParamDecimal"]); }
                else if (row["FooterName"].ToString() == "Purchase Footer 1")
                { myPurchaseFooter1ParamDecimal = CYDETOR.Data.Convert.ToInt16(row["ParamDecimal"]); }
                else if (row["FooterName"].ToString() == "Purchase Footer 2")
                { myPurchaseFooter2ParamDecimal = CYDETOR.Data.Convert.ToInt16(row["ParamDecimal"]); }
                else if (row["FooterName"].ToString() == "Purchase Footer 3")
                { myPurchaseFooter3ParamDecimal = CYDETOR.Data.Convert.ToInt16(row["ParamDecimal"]); }
            }
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        /// <summary>
        /// A non-null result from the script's EncodingCost method is returned as text and skips
        /// the table encoding. Only a null result falls through to the steps below.
        /// </summary>
        public string FormatEncodedCost(decimal cost)
        {
            object result = myDecimalSettingScriptObject.RunMethod("EncodingCost", new Type[] { typeof(DBSetting), typeof(decimal) }, new object[] { myDBSetting, cost });
            if (result != null)
            {
                return result.ToString();
            }

            string costString = FormatCost(cost);

            // A ten-character table covers only the digits, so ",." is appended to map comma and
            // point to themselves. That gives the twelve characters the loop indexes.
            if (myStockCostEncodeString == null)
            {
                DBRegistry reg = DBRegistry.Create(myDBSetting);
                myStockCostEncodeString = reg.GetString(new TelroNex.RegistryID.Misc.StockCostEncodeString());
                if (myStockCostEncodeString.Length == 10)
                {//old version only with 10 char
                    myStockCostEncodeString += ",.";
                }
            }
            // Any other length, including empty, turns encoding off and returns the plain
            // formatted cost.
            if (myStockCostEncodeString.Length != 12)
            {
                return costString;
            }
            // Each digit indexes the table by its value, since '0' has character code 48; a comma
            // uses index 10 and a point index 11. Other characters, such as a minus sign, pass
            // through unchanged. With a ten-character table "ABCDEFGHIJ" padded to "ABCDEFGHIJ,.",
            // a cost text of "1,250.00" becomes "B,CFA.AA".
            StringBuilder result2 = new StringBuilder();
            foreach (char c in costString)
            {
                if (Char.IsDigit(c))
                {
                    result2.Append(myStockCostEncodeString[((int)c) - 48]);
                }
                else if (c == ',')
                {
                    result2.Append(myStockCostEncodeString[10]);
                }
                else if (c == '.')
                {
                    result2.Append(myStockCostEncodeString[11]);
                }
                else
                {
                    result2.Append(c);
                }
            }
            return result2.ToString();
        }
    }
    #endregion
}
