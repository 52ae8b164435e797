/*
 * Works out the prices for an item, UOM and account: a standard price pair from ItemUOM, then up
 * to four quantity tiers of price, quantity and discount text from ItemPrice. GetPricing drives
 * the lookup through the virtual Query methods, which PricingSQL overrides for SQL Server and
 * which write straight into the protected fields. The results then go into a PricingEventArgs and
 * through the Pricing script's OnLoadData method. Whatever the script leaves in its settable
 * properties is copied back into the fields that the read-only properties return, so those values
 * only hold results after GetPricing has run.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Inquiry {
	public class Pricing {
		public DBSetting myDBSetting;

		protected decimal myStandardPrice;
		protected decimal myStandardPrice2;
		/// <summary>
		/// Tier quantities, paired by number with myPrice1 to myPrice4 and myDiscount1 to
		/// myDiscount4, all read from the same ItemPrice row.
		/// </summary>
		protected decimal myQty1, myQty2, myQty3, myQty4;
		protected decimal myPrice1, myPrice2, myPrice3, myPrice4;
		/// <summary>
		/// Discounts are kept as the text stored in the DetailDiscount columns; nothing here parses
		/// them.
		/// </summary>
		protected string myDiscount1, myDiscount2, myDiscount3, myDiscount4;
		/// <summary>
		/// Set only by QueryPriceCategory when a non-NULL category is found, and not cleared by
		/// GetPricing, so it keeps the last found category across calls.
		/// </summary>
		protected string myPriceCategory;
		protected CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;

		public decimal StandardPrice {
			get { return myStandardPrice; }
		}

		public decimal StandardPrice2 {
			get { return myStandardPrice2; }
		}

		public decimal Qty1 {
			get { return myQty1; }
		}

		public decimal Qty2 {
			get { return myQty2; }
		}

		public decimal Qty3 {
			get { return myQty3; }
		}

		public decimal Qty4 {
			get { return myQty4; }
		}

		public decimal Price1 {
			get { return myPrice1; }
		}

		public decimal Price2 {
			get { return myPrice2; }
		}

		public decimal Price3 {
			get { return myPrice3; }
		}

		public decimal Price4 {
			get { return myPrice4; }
		}

		public string Discount1 {
			get { return myDiscount1; }
		}

		public string Discount2 {
			get { return myDiscount2; }
		}

		public string Discount3 {
			get { return myDiscount3; }
		}

		public string Discount4 {
			get { return myDiscount4; }
		}

		/// <summary>
		/// Leaves myDBSetting and myScriptObject unset; only Create fills them, and GetPricing
		/// calls the script object, so an instance built here directly is not ready to price.
		/// </summary>
		public Pricing() {
		}

		/// <summary>
		/// Only SQL Server gets a subclass; any other server type goes to the settings object's
		/// ThrowServerTypeNotSupportedException. The script object is looked up under the name
		/// Pricing.
		/// </summary>
		public static Pricing Create(DBSetting dbSetting) {
			Pricing pricing = null;
			if (dbSetting.ServerType == DBServerType.SQL) {
				pricing = new PricingSQL();
			} else {
				dbSetting.ThrowServerTypeNotSupportedException();
			}
			pricing.myDBSetting = dbSetting;
			pricing.myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "Pricing");
			return pricing;
		}

		public void GetPricing(string itemCode, string UOM, string accNo) {
			// Clearing first matters because the Query methods write only non-NULL columns. A NULL
			// column, or a tier with no matching row, ends up as 0 or an empty string instead of
			// the previous call's value.
			myStandardPrice = myStandardPrice2 = 0;
			myPrice1 = myPrice2 = myPrice3 = myPrice4 = 0;
			myQty1 = myQty2 = myQty3 = myQty4 = 0;
			myDiscount1 = myDiscount2 = myDiscount3 = myDiscount4 = "";

			// The standard price is read whichever tier source applies below.
			QueryStandardPrice(itemCode, UOM);
			// priority #1 : determine pricing based on item price set for the account
			// priority #2 : determine pricing based on price category in AR/AP Master file
			// priority #3 : standard pricing
			if (QueryPricing1(itemCode, UOM, accNo) == false) {
				// check is debtor
				if (QueryPriceCategory(accNo, "Debtor")) {
					// The result of QueryPricing2 is ignored; if no ItemPrice row exists for the
					// category, the tiers stay at their cleared values.
					QueryPricing2(itemCode, UOM, myPriceCategory);
				} else if (QueryPriceCategory(accNo, "Creditor")) {
					// Reached only when Debtor yields no non-NULL category. An account in both
					// tables with a category in each is therefore priced by its Debtor category.
					QueryPricing2(itemCode, UOM, myPriceCategory);
				}
			}

      // myPriceCategory is refreshed only when QueryPricing1 found nothing and a category lookup
      // succeeded; otherwise it carries whatever an earlier call stored.
      PricingEventArgs eventArgs = new PricingEventArgs(itemCode, UOM, accNo, myStandardPrice, myStandardPrice2, myPriceCategory,
        myPrice1, myPrice2, myPrice3, myPrice4, myQty1, myQty2, myQty3, myQty4, myDiscount1, myDiscount2, myDiscount3, myDiscount4, myDBSetting);

      // The script may overwrite any standard price, tier price, quantity or discount through the
      // settable properties of eventArgs.
      myScriptObject.RunMethod("OnLoadData", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });

      // Copying back makes the script's values the final result seen through StandardPrice, Price1
      // and the other properties.
      myStandardPrice = eventArgs.StandardPrice;
      myStandardPrice2 = eventArgs.StandardPrice2;
      myPrice1 = eventArgs.Price1;
      myPrice2 = eventArgs.Price2;
      myPrice3 = eventArgs.Price3;
      myPrice4 = eventArgs.Price4;
      myQty1 = eventArgs.Qty1;
      myQty2 = eventArgs.Qty2;
      myQty3 = eventArgs.Qty3;
      myQty4 = eventArgs.Qty4;
      myDiscount1 = eventArgs.Discount1;
      myDiscount2 = eventArgs.Discount2;
      myDiscount3 = eventArgs.Discount3;
      myDiscount4 = eventArgs.Discount4;
    }

    /// <summary>
    /// These base versions do nothing and report no match, so a plain Pricing ends with the cleared
    /// values; PricingSQL overrides all four.
    /// </summary>
    public virtual void QueryStandardPrice(string itemCode, string UOM) { }

    public virtual bool QueryPricing1(string itemCode, string UOM, string accNo) { return false; }

    public virtual bool QueryPriceCategory(string accNo, string tableName) { return false; }

    public virtual bool QueryPricing2(string itemCode, string UOM, string priceCategory) { return false; }

    #region PricingSQL
    public class PricingSQL : Pricing {

      /// <summary>
      /// Reads Price and Price2 from the ItemUOM row for the item and UOM into the standard price
      /// fields. With no row or a NULL column, the value stays as GetPricing cleared it.
      /// </summary>
      public override void QueryStandardPrice(string itemCode, string UOM) {
        string SQL = "SELECT Price, Price2 " +
                     "FROM   ItemUOM " +
                     "WHERE  ItemCode = @ItemCode " +
                     "AND    UOM      = @UOM";
        SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
        SqlCommand cm = new SqlCommand(SQL, cn);
        cm.Parameters.AddWithValue("@ItemCode", itemCode);
        cm.Parameters.AddWithValue("@UOM", UOM);
        SqlDataReader dr = null;

        try {
          cn.Open();
          dr = cm.ExecuteReader(CommandBehavior.CloseConnection);
          if (dr.HasRows) {
            dr.Read();
            if (!dr.IsDBNull(0)) myStandardPrice = dr.GetDecimal(0);
            if (!dr.IsDBNull(1)) myStandardPrice2 = dr.GetDecimal(1);
          }
        } catch (SqlException ex) {
          DataError.HandleSqlException(ex);
          dr = null;
        } finally {
          cn.Close();
          cn.Dispose();
        }
      }

      /// <summary>
      /// Account-specific tiers. This returns true once an ItemPrice row matches the item, UOM and
      /// account, even if every column in it is NULL, and that stops GetPricing from trying the
      /// category path.
      /// </summary>
      public override bool QueryPricing1(string itemCode, string UOM, string accNo) {
        bool result = false;
        string SQL = "SELECT Price1, Qty1, DetailDiscount1, Price2, Qty2, DetailDiscount2, Price3, Qty3, DetailDiscount3, Price4, Qty4, DetailDiscount4 " +
                     "FROM ItemPrice " +
                     "WHERE ItemCode = @ItemCode AND UOM = @UOM AND AccNo = @AccNo";
        SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
        SqlCommand cm = new SqlCommand(SQL, cn);
        cm.Parameters.AddWithValue("@ItemCode", itemCode);
        cm.Parameters.AddWithValue("@UOM", UOM);
        cm.Parameters.AddWithValue("@AccNo", accNo);
        SqlDataReader dr = null;

        try {
          cn.Open();
          dr = cm.ExecuteReader(CommandBehavior.CloseConnection);
          if (dr.HasRows) {
            dr.Read();
            // Columns come in groups of three (price, quantity, discount) for tiers 1 to 4.
            // Indexes 3k, 3k+1 and 3k+2 belong to tier k+1; for example 9, 10 and 11 fill tier 4.
            if (!dr.IsDBNull(0)) myPrice1 = dr.GetDecimal(0);
            if (!dr.IsDBNull(1)) myQty1 = dr.GetDecimal(1);
            if (!dr.IsDBNull(2)) myDiscount1 = dr.GetString(2);
            if (!dr.IsDBNull(3)) myPrice2 = dr.GetDecimal(3);
            if (!dr.IsDBNull(4)) myQty2 = dr.GetDecimal(4);
            if (!dr.IsDBNull(5)) myDiscount2 = dr.GetString(5);
            if (!dr.IsDBNull(6)) myPrice3 = dr.GetDecimal(6);
            if (!dr.IsDBNull(7)) myQty3 = dr.GetDecimal(7);
            if (!dr.IsDBNull(8)) myDiscount3 = dr.GetString(8);
            if (!dr.IsDBNull(9)) myPrice4 = dr.GetDecimal(9);
            if (!dr.IsDBNull(10)) myQty4 = dr.GetDecimal(10);
            if (!dr.IsDBNull(11)) myDiscount4 = dr.GetString(11);
            result = true;
          }
        } catch (SqlException ex) {
          // A SQL error leaves result false, so GetPricing goes on to the category lookup.
          DataError.HandleSqlException(ex);
          dr = null;
        } finally {
          cn.Close();
          cn.Dispose();
        }
        return result;
      }

      /// <summary>
      /// Reads the price category of the account from the table named by tableName, which
      /// GetPricing passes as Debtor or Creditor. Returns true only when a row exists and its
      /// category is not NULL.
      /// </summary>
      public override bool QueryPriceCategory(string accNo, string tableName) {
        bool result = false;
        // The table name goes inside square brackets with any ] doubled, so it is read as one
        // identifier; a null name is treated as empty.
        string SQL = "SELECT PriceCategory FROM [" + (tableName ?? "").Replace("]", "]]") + "] WHERE AccNo = @AccNo";
        SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
        SqlCommand cm = new SqlCommand(SQL, cn);
        cm.Parameters.AddWithValue("@AccNo", accNo);
        SqlDataReader dr = null;

        try {
          cn.Open();
          dr = cm.ExecuteReader(CommandBehavior.CloseConnection);
          if (dr.HasRows) {
            dr.Read();
            if (!dr.IsDBNull(0)) {
              // The category is stored in the field for GetPricing to pass on, not returned.
              myPriceCategory = dr.GetString(0);
              result = true;
            }
          }
        } catch (SqlException ex) {
          DataError.HandleSqlException(ex);
          dr = null;
        } finally {
          cn.Close();
          cn.Dispose();
        }
        return result;
      }

      /// <summary>
      /// Category tiers use the same columns and tier layout as QueryPricing1, but match on
      /// PriceCategory instead of AccNo.
      /// </summary>
      public override bool QueryPricing2(string itemCode, string UOM, string priceCategory) {
        bool result = false;
        string SQL = "SELECT Price1, Qty1, DetailDiscount1, Price2, Qty2, DetailDiscount2, Price3, Qty3, DetailDiscount3, Price4, Qty4, DetailDiscount4 " +
                     "FROM ItemPrice " +
                     "WHERE ItemCode = @ItemCode AND UOM = @UOM AND PriceCategory = @PriceCategory";
        SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
        SqlCommand cm = new SqlCommand(SQL, cn);
        cm.Parameters.AddWithValue("@ItemCode", itemCode);
        cm.Parameters.AddWithValue("@UOM", UOM);
        cm.Parameters.AddWithValue("@PriceCategory", priceCategory);
        SqlDataReader dr = null;

        try {
          cn.Open();
          dr = cm.ExecuteReader(CommandBehavior.CloseConnection);
          if (dr.HasRows) {
            dr.Read();
            if (!dr.IsDBNull(0)) myPrice1 = dr.GetDecimal(0);
            if (!dr.IsDBNull(1)) myQty1 = dr.GetDecimal(1);
            if (!dr.IsDBNull(2)) myDiscount1 = dr.GetString(2);
            if (!dr.IsDBNull(3)) myPrice2 = dr.GetDecimal(3);
            if (!dr.IsDBNull(4)) myQty2 = dr.GetDecimal(4);
            if (!dr.IsDBNull(5)) myDiscount2 = dr.GetString(5);
            if (!dr.IsDBNull(6)) myPrice3 = dr.GetDecimal(6);
            if (!dr.IsDBNull(7)) myQty3 = dr.GetDecimal(7);
            if (!dr.IsDBNull(8)) myDiscount3 = dr.GetString(8);
            if (!dr.IsDBNull(9)) myPrice4 = dr.GetDecimal(9);
            if (!dr.IsDBNull(10)) myQty4 = dr.GetDecimal(10);
            if (!dr.IsDBNull(11)) myDiscount4 = dr.GetString(11);
            // As in QueryPricing1, any matching row counts as found, whatever its columns hold.
            result = true;
          }
        } catch (SqlException ex) {
          DataError.HandleSqlException(ex);
          dr = null;
        } finally {
          cn.Close();
          cn.Dispose();
        }
        return result;
      }
    }
    #endregion
  }

  /// <summary>
  /// Carries the lookup keys and the found prices to the Pricing script. The keys and DBSetting are
  /// read-only, while the standard prices, tier prices, quantities and discounts have setters so
  /// the script can change them before GetPricing copies them back.
  /// </summary>
  [Serializable]
  public class PricingEventArgs {
    private string myItemCode;
    private string myUOM;
    private string myAccNo;
    private string myPriceCategory;
    private decimal myStandardPrice;
    private decimal myStandardPrice2;
    private decimal myPrice1;
    private decimal myPrice2;
    private decimal myPrice3;
    private decimal myPrice4;
    private string myDiscount1;
    private string myDiscount2;
    private string myDiscount3;
    private string myDiscount4;
    private decimal myQty1, myQty2, myQty3, myQty4;
    private DBSetting myDBSetting;

    /// <summary>
    /// Internal, so outside code cannot construct it; each argument is copied into its field
    /// without checks.
    /// </summary>
    internal PricingEventArgs(string itemCode, string uom, string accNo, decimal standardPrice, decimal standardPrice2, string priceCategory,
            decimal price1, decimal price2, decimal price3, decimal price4, decimal qty1, decimal qty2, decimal qty3, decimal qty4,
            string discount1, string discount2, string discount3, string discount4, DBSetting dbSetting) {

      myItemCode = itemCode;
      myUOM = uom;
      myAccNo = accNo;
      myStandardPrice = standardPrice;
      myStandardPrice2 = standardPrice2;
      myPriceCategory = priceCategory;
      myPrice1 = price1;
      myPrice2 = price2;
      myPrice3 = price3;
      myPrice4 = price4;
      myQty1 = qty1;
      myQty2 = qty2;
      myQty3 = qty3;
      myQty4 = qty4;
      myDiscount1 = discount1;
      myDiscount2 = discount2;
      myDiscount3 = discount3;
      myDiscount4 = discount4;
      myDBSetting = dbSetting;
    }

    public DBSetting DBSetting {
      get { return myDBSetting; }
    }

    public string ItemCode {
      get { return myItemCode; }
    }

    public string UOM {
      get { return myUOM; }
    }

    public string AccNo {
      get { return myAccNo; }
    }

    /// <summary>
    /// GetPricing reads these setters' values back after the script runs; values the script leaves
    /// alone pass through unchanged.
    /// </summary>
    public decimal StandardPrice {
      get { return myStandardPrice; }
      set { myStandardPrice = value; }
    }

    public decimal StandardPrice2 {
      get { return myStandardPrice2; }
      set { myStandardPrice2 = value; }
    }

    public decimal Qty1 {
      get { return myQty1; }
      set { myQty1 = value; }
    }

    public decimal Qty2 {
      get { return myQty2; }
      set { myQty2 = value; }
    }

    public decimal Qty3 {
      get { return myQty3; }
      set { myQty3 = value; }
    }

    public decimal Qty4 {
      get { return myQty4; }
      set { myQty4 = value; }
    }

    public decimal Price1 {
      get { return myPrice1; }
      set { myPrice1 = value; }
    }

    public decimal Price2 {
      get { return myPrice2; }
      set { myPrice2 = value; }
    }

    public decimal Price3 {
      get { return myPrice3; }
      set { myPrice3 = value; }
    }

    public decimal Price4 {
      get { return myPrice4; }
      set { myPrice4 = value; }
    }

    public string Discount1 {
      get { return myDiscount1; }
      set { myDiscount1 = value; }
    }

    public string Discount2 {
      get { return myDiscount2; }
      set { myDiscount2 = value; }
    }

    public string Discount3 {
      get { return myDiscount3; }
      set { myDiscount3 = value; }
    }

    public string Discount4 {
      get { return myDiscount4; }
      set { myDiscount4 = value; }
    }

  }
}
