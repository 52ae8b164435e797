/*
 * Decides how document dates relate to the GST zero-rate start date, and swaps default tax types
 * to match, for a database whose tax base currency is MYR. It also checks whether a date falls
 * inside the GST processor periods. The first three methods resolve the base currency the same
 * way. They read the registry's tax base currency code and fall back to the general setting's
 * local currency when that code is empty. Any other currency leaves the result false or the tax
 * type unchanged.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using CYDETOR.TelroNex.RegistryID.Misc;
using System.Data;

namespace CYDETOR.TelroNex
{
    public partial class GSTHelper
    {

        /// <summary>
        /// Returns true when the two dates sit on opposite sides of myGSTZeroRateStartDate, in
        /// either order. Only the date parts are compared. If the start date were D, then from D-1
        /// to D gives true, D to D-1 gives true, and D to D+5 gives false.
        /// </summary>
        public static bool IsGSTZeroRateCrossDate(DBSetting dbSetting, DateTime fromDocDate, DateTime toDocDate)
        {
	        DBRegistry registry = DBRegistry.Create(dbSetting);
	        GeneralSetting gs = GeneralSetting.GetOrCreate(dbSetting);
	
	        string baseCurrency = registry.GetString(new TaxBaseCurrencyCode());
	        // An empty registry value means no tax base currency was set, so the local currency
	        // decides.
	        if (baseCurrency.Length == 0)
	        {
		        baseCurrency = gs.LocalCurrencyCode;
	        }

            bool isCross = false;
	        if (baseCurrency == "MYR")
	        {
		        // The first test covers a forward range over the start date, and the else-if
		        // covers a range given in reverse.
		        if (fromDocDate.Date.CompareTo(myGSTZeroRateStartDate) < 0 && toDocDate.Date.CompareTo(myGSTZeroRateStartDate) >= 0)
		        {
			        isCross = true;
		        }
		        else if (fromDocDate.Date.CompareTo(myGSTZeroRateStartDate) >= 0 && toDocDate.Date.CompareTo(myGSTZeroRateStartDate) < 0)
		        {
			        isCross = true;
		        }
	        }
	        return isCross;
        }

        /// <summary>
        /// Unlike IsGSTZeroRateCrossDate, this counts only the forward direction: from before the
        /// start date and to on or after it.
        /// </summary>
        public static bool IsGSTZeroRateCrossFromDocDate(DBSetting dbSetting, DateTime fromDocDate, DateTime toDocDate)
        {
	        DBRegistry registry = DBRegistry.Create(dbSetting);
	        GeneralSetting gs = GeneralSetting.GetOrCreate(dbSetting);
	
	        string baseCurrency = registry.GetString(new TaxBaseCurrencyCode());
	        if (baseCurrency.Length == 0)
	        {
		        baseCurrency = gs.LocalCurrencyCode;
	        }

            bool isCross = false;
	        if (baseCurrency == "MYR")
	        {
		        if (fromDocDate.Date.CompareTo(myGSTZeroRateStartDate) < 0 && toDocDate.Date.CompareTo(myGSTZeroRateStartDate) >= 0)
		        {
			        isCross = true;
		        }
	        }
	        return isCross;
        }

        /// <summary>
        /// For documents dated on or after the zero-rate start, maps the tax type's IRAS code to
        /// the registry's default SR0 or TX0 tax type. Earlier dates, non-MYR databases, unknown
        /// tax types and unlisted codes all return taxType unchanged.
        /// </summary>
        public static string GetChangeDefaultTaxType(DBSetting dbSetting, DateTime docDate, string taxType)
        {
	        DBRegistry registry = DBRegistry.Create(dbSetting);
	        GeneralSetting gs = GeneralSetting.GetOrCreate(dbSetting);
	
	        string baseCurrency = registry.GetString(new TaxBaseCurrencyCode());
	        if (baseCurrency.Length == 0)
	        {
		        baseCurrency = gs.LocalCurrencyCode;
	        }
	
	        string defaulTaxType = taxType;
	        if (baseCurrency == "MYR")
	        {
		        if (docDate.Date.CompareTo(myGSTZeroRateStartDate) >= 0)
		        {
					DataRow taxTypeDr = dbSetting.GetFirstDataRow("Select IRASTaxCode From TaxType Where TaxType=?", taxType);
			        string defaultSR0 = registry.GetString(new DefaultSR0TaxCode());
			        string defaultTX0 = registry.GetString(new DefaultTX0TaxCode());
			        // ZRL is moved to SR0 only when the automatic conversion option is on.
			        // Otherwise it matches neither list and is kept.
			        bool convertZRLtoSR0 = registry.GetBoolean(new AutomaticConvertZRLtoSR0());
					if (taxTypeDr != null)
					{
						var irasTaxCode = taxTypeDr["IRASTaxCode"].ToString();
						if (irasTaxCode == "SR" || irasTaxCode == "SR-MS" || irasTaxCode == "DS" || (irasTaxCode == "ZRL" && convertZRLtoSR0))
				        {
					        defaulTaxType = defaultSR0;
				        }
				        else if (irasTaxCode == "TX" || irasTaxCode == "BL" || irasTaxCode == "TX-CG" || irasTaxCode == "TX-ES" || irasTaxCode == "TX-IES" || irasTaxCode == "TX-RE" || irasTaxCode == "IM" || irasTaxCode == "IM-CG" || irasTaxCode == "TX-NC")
				        {
					        defaulTaxType = defaultTX0;
				        }
					}
		        }
	        }
	        return defaulTaxType;
        }
        
        /// <summary>
        /// Compares against one overall span, from the earliest FromDate to the latest ToDate, so
        /// any gap between processor periods still counts as inside. The full DateTime, time
        /// included, is compared. A missing row returns false.
        /// </summary>
        public static bool DocDateInGSTProcessorPeriod(DBSetting dbSetting, DateTime date)
        {
            DataRow dr = dbSetting.GetFirstDataRow("SELECT MIN(FromDate), MAX(ToDate) FROM GSTProcessor");
            if (dr == null)
            {
                return false;
            }

            return date >= CYDETOR.Data.Convert.ToDateTime(dr[0]) && date <= CYDETOR.Data.Convert.ToDateTime(dr[1]);            
        }
    }  
}
