/*
 * Another public wrapper over one APDN detail DataRow that uses the CYDETOR.Data DB* types for
 * strings and decimals. Setters convert values with ToDBObject or with the DecimalSetting rounding
 * helpers before writing them. Unlike APDNDTLEntity, Seq can only be read here, and Tax is written
 * to its own column rather than through an adjustment. Computed amounts such as LocalTax,
 * SubTotal, NetAmount and KnockOffAmount are only read here.
 */
using System;
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.ARAP.APDN
{
   public class APDNDetailRecord : BaseRecord
   {
      DBSetting myDBSetting;
      DecimalSetting myDecimalSetting;

      /// <summary>
      /// myRow comes from the base constructor. Only the DecimalSetting lookup happens here, and it
      /// must run before any rounding setter is used.
      /// </summary>
      internal APDNDetailRecord(DBSetting dbSetting, DataRow row)
         : base(row)
      {
         myDBSetting = dbSetting;
         myDecimalSetting = DecimalSetting.GetOrCreate(myDBSetting);
      }
      
      /// <summary>
      /// The position can only be read here; the renumbering setter shown is APDNDTLEntity.Seq.
      /// </summary>
      public int Seq { get { return CYDETOR.Data.Convert.ToInt32(myRow["Seq"]); } }

      public CYDETOR.Data.DBString AccNo
      {
         get { return CYDETOR.Data.Convert.ToDBString(myRow["AccNo"]); }
         set { myRow["AccNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
      }

      public CYDETOR.Data.DBDecimal ToAccountRate
      {
         get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["ToAccountRate"]); }
         // The rate is rounded to currency-rate precision as it is written into the row.
         set { myRow["ToAccountRate"] = myDecimalSetting.RoundToCurrencyRateDBObject(value); }
      }

      public CYDETOR.Data.DBString Description
      {
         get { return CYDETOR.Data.Convert.ToDBString(myRow["Description"]); }
         set { myRow["Description"] = CYDETOR.Data.Convert.ToDBObject(value); }
      }

      public CYDETOR.Data.DBString ProjNo
      {
         get { return CYDETOR.Data.Convert.ToDBString(myRow["ProjNo"]); }
         set { myRow["ProjNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
      }

      public CYDETOR.Data.DBString DeptNo
      {
         get { return CYDETOR.Data.Convert.ToDBString(myRow["DeptNo"]); }
         set { myRow["DeptNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
      }

      public CYDETOR.Data.DBString TaxType
      {
         get { return CYDETOR.Data.Convert.ToDBString(myRow["TaxType"]); }
         set { myRow["TaxType"] = CYDETOR.Data.Convert.ToDBObject(value); }
      }

      public TaxSupplyPurchase SupplyPurchase
      {
         get
         {
            // Any stored value other than "S", including DBNull, reads as Purchase; the setter
            // writes only "S" or "P".
            if (myRow["SupplyPurchase"].ToString() == "S")
               return TaxSupplyPurchase.Supply;
            else
               return TaxSupplyPurchase.Purchase;
         }
         set
         {
            if (value == TaxSupplyPurchase.Supply)
               myRow["SupplyPurchase"] = "S";
            else
               myRow["SupplyPurchase"] = "P";
         }
      }

      public CYDETOR.Data.DBDecimal TaxRate
      {
         get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxRate"]); }
         // The tax rate is rounded with the percent rule, not the currency rule.
         set { myRow["TaxRate"] = myDecimalSetting.RoundToPercentDBObject(value); }
      }

      public CYDETOR.Data.DBDecimal Tax
      {
         get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["Tax"]); }
         // Unlike APDNDTLEntity.Tax, this writes the rounded value straight into the Tax column
         // and leaves no adjustment behind.
         set { myRow["Tax"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
      }

      /// <summary>
      /// The local and tax-currency figures have no setter here.
      /// </summary>
      public CYDETOR.Data.DBDecimal LocalTax { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalTax"]); } }
      public CYDETOR.Data.DBDecimal TaxCurrencyTax { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxCurrencyTax"]); } }

      public CYDETOR.Data.DBDecimal Amount
      {
         get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["Amount"]); }
         set { myRow["Amount"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
      }
      public CYDETOR.Data.DBDecimal SubTotal { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["SubTotal"]); } }
      public CYDETOR.Data.DBDecimal LocalSubTotal { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalSubTotal"]); } }

      public CYDETOR.Data.DBDecimal TaxableAmt
      {
         get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["TaxableAmt"]); }
         set { myRow["TaxableAmt"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
      }

      public CYDETOR.Data.DBDecimal NetAmount { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["NetAmount"]); } }
      public CYDETOR.Data.DBDecimal LocalNetAmount { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalNetAmount"]); } }
      public CYDETOR.Data.DBDecimal KnockOffAmount { get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["KnockOffAmount"]); } }
   }

}
