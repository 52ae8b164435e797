/*
 * Decides how tax codes and tax settings change across periods bounded by a fixed zero-rate window
 * and by the SST start date read from the registry. Tax types are turned into their IRASTaxCode
 * through the TaxType table and sorted using the static code lists, mostly myGSTTaxCodeList and
 * mySSTTaxCodeList. Most methods follow one pattern: read the tax base currency from the registry,
 * use the local currency when it is blank, and apply the date rules only when it equals MYR;
 * otherwise they return the input unchanged or answer false. GetSSTStartDate supplies the split
 * date for the default tax type, deferred account, cross-date and validation methods. Validation
 * collects tax types from document tables, then asks the user to confirm each kind of mismatch.
 */
namespace CYDETOR.TelroNex
{
    using CYDETOR.Application;
    using CYDETOR.TelroNex.Controller;
    using CYDETOR.TelroNex.GL.GSTSetting;
    using CYDETOR.TelroNex.GL.SSTSetting;
    using CYDETOR.TelroNex.LicenseControl;
    using CYDETOR.TelroNex.PlugIn;
    using CYDETOR.TelroNex.RegistryID.Misc;
    using CYDETOR.TelroNex.RegistryID.SST;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.TelroNex.Tax;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using CYDETOR.Misc;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Windows.Forms;

    public partial class GSTHelper
    {
        /// <summary>
        /// Inclusive bounds of the zero-rate window: the in-window tests in this class accept a day
        /// equal to either bound, and the after-window tests use a strict greater-than against the
        /// end.
        /// </summary>
        private static DateTime myGSTZeroRateEndDate = new DateTime(2018, 8, 31);
        private static DateTime myGSTZeroRateStartDate = new DateTime(2018, 6, 1);
        /// <summary>
        /// The code lists below are public static List instances, so an entry added or removed
        /// anywhere in the process changes every later membership test that reads them.
        /// </summary>
        public static List<string> myAddToCostTaxCodeList = new List<string> { "P-10", "P-5", "PS-6" };
        public static List<string> myGSTPurchaseTaxCodeList = new List<string> {
            "TX", "TX-CG", "TX-FRS", "TX-ES", "TX-IES", "TX-RE", "IM", "IM-CG", "IS", "BL", "TX-NC", "NR", "ZP", "OP", "AJP"
        };
        public static List<string> myGSTSupplyTaxCodeList = new List<string> {
            "SR", "SR-MS", "SR-JWS", "ZRL", "ZDA", "ZRE", "DS", "OS", "OS-TXM", "ES", "IES", "RS", "GS", "NTX", "NS", "AJS"
        };
        /// <summary>
        /// Holds the sixteen supply codes followed by the fifteen purchase codes, the same members
        /// as myGSTSupplyTaxCodeList and myGSTPurchaseTaxCodeList together; a code added to only
        /// one of those is not seen by the GST checks below unless it is added here too.
        /// </summary>
        public static List<string> myGSTTaxCodeList = new List<string> {
            "SR", "SR-MS", "SR-JWS", "ZRL", "ZDA", "ZRE", "DS", "OS", "OS-TXM", "ES", "IES", "RS", "GS", "NTX", "NS", "AJS", "TX", "TX-CG", "TX-FRS", "TX-ES", "TX-IES", "TX-RE", "IM", "IM-CG", "IS",
            "BL", "TX-NC", "NR", "ZP", "OP", "AJP"
        };
        public static List<string> mySalesOwnUsedTariffTaxCodeList = new List<string> { "SU-10", "SU-5" };
        public static List<string> mySalesTariffTaxCodeList = new List<string> { "S-10", "S-5", "SW-10", "SW-5" };
        public static List<string> mySSTImportedServiceTaxCodeList = new List<string> { "SVI-6" };
        public static List<string> mySSTPurchaseTaxCodeList = new List<string> {
            "P-10", "P-5", "PS-6", "SD-4", "SD-2", "EPC-A", "EPC-B", "EPC-C"
        };
        public static List<string> mySSTSalesTaxCodeList = new List<string> {
            "S-10", "S-5", "SW-10", "SW-5", "SU-10", "SU-5", "EEM", "ESP", "EDA", "ESA", "ESB", "ESC-A", "ESC-B", "ESC-C", "P-10", "P-5", 
            "SD-4", "SD-2", "EPC-A", "EPC-B", "EPC-C"
        };
        public static List<string> mySSTServiceTaxCodeList = new List<string> { "SV-6", "SVU-6", "SVI-6", "ESV-6", "PS-6" };
        public static List<string> mySSTSupplyTaxCodeList = new List<string> {
            "S-10", "S-5", "SW-10", "SW-5", "SU-10", "SU-5", "SV-6", "SVU-6", "SVI-6", "EEM", "ESP", "EDA", "ESA", "ESB", "ESC-A", "ESC-B", 
            "ESC-C", "ESV-6"
        };
        /// <summary>
        /// Holds exactly the members of mySSTSupplyTaxCodeList plus mySSTPurchaseTaxCodeList, in a
        /// different order; IsSSTTaxCode, IsPaymentBasisDocument and the period checks test against
        /// this combined list, not the split ones.
        /// </summary>
        public static List<string> mySSTTaxCodeList = new List<string> {
            "S-10", "S-5", "SW-10", "SW-5", "SV-6", "SU-10", "SU-5", "SVU-6", "SVI-6", "EEM", "ESP", "EDA", "ESA", "ESB", "ESC-A", "ESC-B", 
            "ESC-C", "ESV-6", "P-10", "P-5", "PS-6", "SD-4", "SD-2", "EPC-A", "EPC-B", "EPC-C"
        };
        public static List<string> myServiceOwnUsedTariffTaxCodeList = new List<string> { "SVU-6" };
        public static List<string> myServiceTariffTaxCodeList = new List<string> { "SV-6", "SVI-6" };
        /// <summary>
        /// Union of the four sales tariff codes, the two own-used sales codes, the one own-used
        /// service code and the two service tariff codes listed above.
        /// </summary>
        public static List<string> myTariffTaxCodeList = new List<string> { "S-10", "S-5", "SW-10", "SW-5", "SU-10", "SU-5", "SVU-6", "SV-6", "SVI-6" };
        public static List<string> myUseTransTaxAccNoTaxCodeList = new List<string> { "BL", "TX-NC", "P-10", "P-5", "PS-6" };

        /// <summary>
        /// Returns true when date lies inside the span already covered by GST or SST processor
        /// records. Each span is checked only if at least one tax type maps to a code of that kind.
        /// For example, a list whose tax types all map to SST codes never runs the GST query, and a
        /// list of only null or unknown tax types returns false without querying either processor
        /// table.
        /// </summary>
        public static bool DocDateInTaxProcessorPeriod(DBSetting dbSetting, DateTime date, List<string> taxTypeList)
        {
            bool inGSTPeriod = false;
            bool inSSTPeriod = false;
            bool hasGSTTaxCode = false;
            bool hasSSTTaxCode = false;
            foreach (string taxType in taxTypeList)
            {
                if (taxType != null)
                {
                    // A tax type with no TaxType row leaves item empty, which matches neither
                    // list, so it cannot turn on either period check.
                    object irasTaxCode = dbSetting.ExecuteScalar("Select IRASTaxCode From TaxType Where TaxType=?", new object[] { taxType });
                    string item = string.Empty;
                    if (irasTaxCode != null)
                    {
                        item = irasTaxCode.ToString();
                    }
                    if (myGSTTaxCodeList.Contains(item))
                    {
                        hasGSTTaxCode = true;
                    }
                    if (mySSTTaxCodeList.Contains(item))
                    {
                        hasSSTTaxCode = true;
                    }
                }
            }
            // Each processor table is queried only when a tax type of that kind was found above.
            if (hasGSTTaxCode)
            {
                // The GST span runs from the earliest FromDate to the latest end date, where a
                // return flagged as final contributes its DeclarationDate instead of its ToDate,
                // and a NULL flag counts as not final.
                DataRow gstPeriodRow = dbSetting.GetFirstDataRow("SELECT MIN(FromDate), MAX(ToDate) FROM (SELECT FromDate, ToDate FROM GSTProcessor WHERE ISNULL(IsFinalGSTReturn,'F') = 'F' UNION ALL SELECT FromDate, DeclarationDate AS ToDate FROM GSTProcessor WHERE ISNULL(IsFinalGSTReturn,'F') = 'T')Temp", new object[0]);
                if (gstPeriodRow != null)
                {
                    // Both bounds are inclusive, so a date equal to the first FromDate or the last
                    // end date is inside the span.
                    inGSTPeriod = (date >= CYDETOR.Data.Convert.ToDateTime(gstPeriodRow[0])) && (date <= CYDETOR.Data.Convert.ToDateTime(gstPeriodRow[1]));
                }
            }
            if (hasSSTTaxCode)
            {
                // The SST span ignores any final-return flag and uses the plain MIN(FromDate) and
                // MAX(ToDate).
                DataRow sstPeriodRow = dbSetting.GetFirstDataRow("SELECT MIN(FromDate), MAX(ToDate) FROM SSTProcessor", new object[0]);
                if (sstPeriodRow != null)
                {
                    inSSTPeriod = (date >= CYDETOR.Data.Convert.ToDateTime(sstPeriodRow[0])) && (date <= CYDETOR.Data.Convert.ToDateTime(sstPeriodRow[1]));
                }
            }
            return (inGSTPeriod || inSSTPeriod);
        }

        /// <summary>
        /// Passes no system default, so on or after the SST start the given taxType is returned
        /// unless UseDefaultSSTTaxCode is set.
        /// </summary>
        public static string GetChangeDefaultTaxType(DBSetting dbSetting, DateTime docDate, string taxType, TaxSupplyPurchase taxSupplyPurchase)
        {
            return GetChangeDefaultTaxType(dbSetting, docDate, taxType, null, taxSupplyPurchase);
        }

        /// <summary>
        /// Passing isGSTOnly as true sends every date from the zero-rate start onward into the
        /// zero-rate branch, so the SST rules below are never reached for those dates.
        /// </summary>
        public static string GetChangeDefaultTaxTypeForGSTOnly(DBSetting dbSetting, DateTime docDate, string taxType, TaxSupplyPurchase taxSupplyPurchase)
        {
            return GetChangeDefaultTaxType(dbSetting, docDate, taxType, null, taxSupplyPurchase, true);
        }

        public static string GetChangeDefaultTaxType(DBSetting dbSetting, DateTime docDate, string taxType, string systemDefaultTaxType, TaxSupplyPurchase taxSupplyPurchase)
        {
            return GetChangeDefaultTaxType(dbSetting, docDate, taxType, systemDefaultTaxType, taxSupplyPurchase, false);
        }

        /// <summary>
        /// Picks the tax type a document line should default to for docDate. Outside MYR, taxType
        /// comes back unchanged. Inside the zero-rate window, supply-side codes map to the
        /// registry's DefaultSR0TaxCode and purchase-side codes map to DefaultTX0TaxCode. From the
        /// SST start, UseDefaultSSTTaxCode forces DefaultSSTTaxCode for purchases and an empty
        /// string for supplies. Otherwise systemDefaultTaxType, when given, replaces taxType.
        /// </summary>
        public static string GetChangeDefaultTaxType(DBSetting dbSetting, DateTime docDate, string taxType, string systemDefaultTaxType, TaxSupplyPurchase taxSupplyPurchase, bool isGSTOnly)
        {
            DateTime sSTStartDate = GetSSTStartDate(dbSetting);
            string newTaxType = taxType;
            DBRegistry registry = DBRegistry.Create(dbSetting);
            GeneralSetting generalSetting = GeneralSetting.GetOrCreate(dbSetting);
            // A null registry value is treated like a blank one, so either case falls back to the
            // local currency.
            string taxBaseCurrencyCode = registry.GetString(new TaxBaseCurrencyCode()) ?? "";
            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = generalSetting.LocalCurrencyCode;
            }
            if (taxBaseCurrencyCode == "MYR")
            {
                // True for a date inside the window, and also for any later date when isGSTOnly is
                // set; a date before the window start is never counted as inside.
                bool inZeroRatePeriod = ((docDate.Date.CompareTo(myGSTZeroRateStartDate) >= 0) && (docDate.Date.CompareTo(myGSTZeroRateEndDate) <= 0))
                    || ((docDate.Date.CompareTo(myGSTZeroRateStartDate) >= 0) && isGSTOnly);
                if (!inZeroRatePeriod)
                {
                    if (docDate.Date.CompareTo(sSTStartDate) >= 0)
                    {
                        bool useDefaultSSTTaxCode = registry.GetBoolean(new UseDefaultSSTTaxCode());
                        string defaultSSTTaxCode = registry.GetString(new DefaultSSTTaxCode());
                        if (useDefaultSSTTaxCode)
                        {
                            if (taxSupplyPurchase == TaxSupplyPurchase.Purchase)
                            {
                                return defaultSSTTaxCode;
                            }
                            // With UseDefaultSSTTaxCode on, supplies get no default at all, so
                            // callers receive an empty tax type rather than the original one.
                            return string.Empty;
                        }
                        if (systemDefaultTaxType != null)
                        {
                            // systemDefaultTaxType is consulted only in this branch, on or after
                            // the SST start.
                            newTaxType = systemDefaultTaxType;
                        }
                        return newTaxType;
                    }
                    // Between the window end and the SST start, an enabled UseDefaultSSTTaxCode
                    // clears the tax type; dates before the window start keep it.
                    if ((docDate.Date.CompareTo(myGSTZeroRateEndDate) > 0) && registry.GetBoolean(new UseDefaultSSTTaxCode()))
                    {
                        newTaxType = string.Empty;
                    }
                    return newTaxType;
                }
                string defaultSR0TaxCode = registry.GetString(new DefaultSR0TaxCode());
                string defaultTX0TaxCode = registry.GetString(new DefaultTX0TaxCode());
                bool convertZRLToSR0 = registry.GetBoolean(new AutomaticConvertZRLtoSR0());
                // A taxType with no TaxType row skips both mappings and is returned as passed.
                DataRow taxTypeRow = dbSetting.GetFirstDataRow("Select IRASTaxCode From TaxType Where TaxType=?", new object[] { taxType });
                if (taxTypeRow != null)
                {
                    string item = taxTypeRow["IRASTaxCode"].ToString();
                    // ZRL is converted only when AutomaticConvertZRLtoSR0 is set. For example, a
                    // tax type whose IRASTaxCode is ZRL stays unchanged with the setting off and
                    // becomes DefaultSR0TaxCode with it on. The listed SST sales and service codes
                    // also map to DefaultSR0TaxCode.
                    if ((((item == "SR") || (item == "SR-MS")) || ((item == "DS") || ((item == "ZRL") && convertZRLToSR0))) || ((((item == "S-10") || (item == "S-5")) || ((item == "SW-10") || (item == "SW-5"))) || (((item == "SU-10") || (item == "SU-5")) || ((item == "SV-6") || (item == "SVU-6")) || (item == "SVI-6"))))
                    {
                        newTaxType = defaultSR0TaxCode;
                        return newTaxType;
                    }
                    // Codes that match neither group, such as ZP or OS, keep the original taxType.
                    if ((((item == "TX") || (item == "BL")) || ((item == "TX-CG") || (item == "TX-ES"))) || ((((item == "TX-IES") || (item == "TX-RE")) || ((item == "IM") || (item == "IM-CG"))) || (((item == "TX-NC") || (item == "P-10")) || ((item == "P-5") || (item == "PS-6")) || ((item == "SD-4") || (item == "SD-2")))))
                    {
                        newTaxType = defaultTX0TaxCode;
                    }
                }
            }
            return newTaxType;
        }

        /// <summary>
        /// Chooses the GST or SST setting store by whether docDate falls strictly before the SST
        /// start, so a document dated on the start day itself gets the SST account.
        /// </summary>
        public static string GetDeferredInputTaxAccNo(DBSetting dbSetting, DateTime docDate)
        {
            DateTime sstStartDate = GetSSTStartDate(dbSetting);
            if (docDate.CompareTo(sstStartDate) < 0)
            {
                return GSTSettingCommand.Create(dbSetting).GetGSTSettingInString(GSTSettingName.DeferredInputTaxAccNo);
            }
            return SSTSettingCommand.Create(dbSetting).GetSSTSettingInString(SSTSettingName.DeferredInputTaxAccNo);
        }

        /// <summary>
        /// Uses the same date split as GetDeferredInputTaxAccNo but reads the output account.
        /// </summary>
        public static string GetDeferredOutputTaxAccNo(DBSetting dbSetting, DateTime docDate)
        {
            DateTime sstStartDate = GetSSTStartDate(dbSetting);
            if (docDate.CompareTo(sstStartDate) < 0)
            {
                return GSTSettingCommand.Create(dbSetting).GetGSTSettingInString(GSTSettingName.DeferredOutputTaxAccNo);
            }
            return SSTSettingCommand.Create(dbSetting).GetSSTSettingInString(SSTSettingName.DeferredOutputTaxAccNo);
        }

        /// <summary>
        /// Reads the SST start as yyyyMMdd text and keeps only the year and month, so the result is
        /// always the first day of that month, whatever day digits are stored. An empty registry
        /// value falls back to the built-in default. The text needs at least six characters for the
        /// Substring calls.
        /// </summary>
        public static System.DateTime GetSSTStartDate(CYDETOR.Data.DBSetting dbSetting)
        {
            string dateText = CYDETOR.Data.DBRegistry.Create(dbSetting).GetString((CYDETOR.Data.IRegistryID) new CYDETOR.TelroNex.RegistryID.SST.SSTStartDate());
            if (dateText == "")
                dateText = new System.DateTime(2018, 9, 1).ToString("yyyyMMdd");
            return new System.DateTime(CYDETOR.Data.Convert.ToInt32((object) dateText.Substring(0, 4)), CYDETOR.Data.Convert.ToInt32((object) dateText.Substring(4, 2)), 1);
        }

        /// <summary>
        /// Counts TaxTrans rows for the given source document whose tax type has AccountingBasis 1
        /// and maps to an SST code; one such row is enough to return true. The SST list is sent as
        /// one comma-joined string, which the SQL List function turns into rows. The scalar must
        /// come back as an int for the cast.
        /// </summary>
        public static bool IsPaymentBasisDocument(DBSetting dbSetting, long docKey, string docType)
        {
            string sql = "Select Count(*) From TaxTrans WHERE SourceKey = @SourceKey AND SourceType = @SourceType AND TaxType IN (Select TaxType From TaxType Where AccountingBasis = 1 AND IRASTaxCode IN (SELECT * FROM List(@IRASTaxCodeList)))";
            SqlParameter[] param = new SqlParameter[] { new SqlParameter("@SourceKey", docKey), new SqlParameter("@SourceType", docType), new SqlParameter("@IRASTaxCodeList", StringHelper.IListToCommaString(mySSTTaxCodeList)) };
            return (((int)dbSetting.ExecuteScalar(sql, param)) > 0);
        }

        /// <summary>
        /// Accepts either an IRAS code itself or a tax type name whose IRASTaxCode is in the SST
        /// list; the database is queried only when the direct match fails.
        /// </summary>
        public static bool IsSSTTaxCode(CYDETOR.Data.DBSetting dbSetting, string taxCode)
        {
            if (mySSTTaxCodeList.Contains(taxCode))
                return true;
            object code = dbSetting.ExecuteScalar("Select IRASTaxCode From TaxType Where TaxType=?", new object[] { taxCode });
            return ((code != null) && mySSTTaxCodeList.Contains(code.ToString()));
        }

        public static bool IsTaxCrossDate(DBSetting dbSetting, DateTime fromDocDate, DateTime toDocDate)
        {
            DateTime sstStartDate = GetSSTStartDate(dbSetting);
            DBRegistry registry = DBRegistry.Create(dbSetting);
            GeneralSetting generalSetting = GeneralSetting.GetOrCreate(dbSetting);
            string taxBaseCurrencyCode = registry.GetString(new TaxBaseCurrencyCode()) ?? "";
            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = generalSetting.LocalCurrencyCode;
            }
            if (taxBaseCurrencyCode == "MYR")
            {
                if ((fromDocDate.Date.CompareTo(myGSTZeroRateStartDate) >= 0) || ((toDocDate.Date.CompareTo(myGSTZeroRateStartDate) < 0) || (toDocDate.Date.CompareTo(myGSTZeroRateEndDate) > 0)))
                {
                    if ((toDocDate.Date.CompareTo(myGSTZeroRateStartDate) >= 0) || ((fromDocDate.Date.CompareTo(myGSTZeroRateStartDate) < 0) || (fromDocDate.Date.CompareTo(myGSTZeroRateEndDate) > 0)))
                    {
                        // A range that runs from on or before the window's last day to a later day
                        // returns true.
                        if ((fromDocDate.Date.CompareTo(myGSTZeroRateEndDate) <= 0) && (toDocDate.Date.CompareTo(myGSTZeroRateEndDate) > 0))
                        {
                            return true;
                        }
                        if ((fromDocDate.Date.CompareTo(myGSTZeroRateEndDate) <= 0) && (toDocDate.Date.CompareTo(myGSTZeroRateEndDate) > 0))
                        {
                            return true;
                        }
                        if ((((fromDocDate.Date.CompareTo(sstStartDate) >= 0) || (toDocDate.Date.CompareTo(sstStartDate) < 0)) || ((fromDocDate.Date.CompareTo(sstStartDate) >= 0) || (toDocDate.Date.CompareTo(sstStartDate) < 0))) && ((fromDocDate.Date.CompareTo(sstStartDate) >= 0) || (toDocDate.Date.CompareTo(sstStartDate) < 0)))
                        {
                            return false;
                        }
                        return true;
                    }
                }
                return true;
            }
            return false;
        }

        public static bool IsTaxCrossFromDocDate(DBSetting dbSetting, DateTime fromDocDate, DateTime toDocDate)
        {
            DateTime sstStartDate = GetSSTStartDate(dbSetting);
            DBRegistry registry = DBRegistry.Create(dbSetting);
            GeneralSetting generalSetting = GeneralSetting.GetOrCreate(dbSetting);
            string taxBaseCurrencyCode = registry.GetString(new TaxBaseCurrencyCode()) ?? "";
            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = generalSetting.LocalCurrencyCode;
            }
            if (taxBaseCurrencyCode == "MYR")
            {
                if (((fromDocDate.Date.CompareTo(myGSTZeroRateStartDate) < 0) && (toDocDate.Date.CompareTo(myGSTZeroRateStartDate) >= 0)) && (toDocDate.Date.CompareTo(myGSTZeroRateEndDate) <= 0))
                {
                    return true;
                }
                if (((fromDocDate.Date.CompareTo(myGSTZeroRateEndDate) <= 0) && (toDocDate.Date.CompareTo(myGSTZeroRateEndDate) > 0)) || ((fromDocDate.Date.CompareTo(sstStartDate) < 0) && (toDocDate.Date.CompareTo(sstStartDate) >= 0)))
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Validates only the main detail rows, with no package rows and no footer tax types.
        /// </summary>
        public static bool ValidateItemWithTax(Control ctrl, DBSetting dbSetting, DateTime taxDate, DataTable detailTable)
        {
            return ValidateItemWithTax(ctrl, dbSetting, taxDate, detailTable, null, null);
        }

        /// <summary>
        /// Collects the distinct TaxType values of all non-deleted detail and package rows plus the
        /// footer list, then passes them to the list overload. When UseTaxType is off or the tax
        /// base currency is not MYR, the list stays empty, so the check passes without any prompt.
        /// </summary>
        public static bool ValidateItemWithTax(Control ctrl, DBSetting dbSetting, DateTime taxDate, DataTable detailTable, DataTable packageDetailTable, List<string> footerTaxTypeList)
        {
            bool useTaxType = DBRegistry.Create(dbSetting).GetBoolean(new UseTaxType());
            GeneralSetting generalSetting = GeneralSetting.GetOrCreate(dbSetting);
            string taxBaseCurrencyCode = DBRegistry.Create(dbSetting).GetString(new TaxBaseCurrencyCode()) ?? "";
            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = generalSetting.LocalCurrencyCode;
            }
            List<string> taxTypeList = new List<string>();
            if (useTaxType && (taxBaseCurrencyCode == "MYR"))
            {
                if (detailTable != null)
                {
                    foreach (DataRow detailRow in detailTable.Rows)
                    {
                        // Reading a field of a Deleted row through its current version throws, so
                        // such rows are skipped.
                        if (detailRow.RowState != DataRowState.Deleted)
                        {
                            string detailTaxType = detailRow["TaxType"].ToString();
                            if (!taxTypeList.Contains(detailTaxType))
                            {
                                taxTypeList.Add(detailTaxType);
                            }
                        }
                    }
                }
                if (packageDetailTable != null)
                {
                    foreach (DataRow packageDetailRow in packageDetailTable.Rows)
                    {
                        if (packageDetailRow.RowState != DataRowState.Deleted)
                        {
                            string packageTaxType = packageDetailRow["TaxType"].ToString();
                            if (!taxTypeList.Contains(packageTaxType))
                            {
                                taxTypeList.Add(packageTaxType);
                            }
                        }
                    }
                }
                if (footerTaxTypeList != null)
                {
                    foreach (string footerTaxType in footerTaxTypeList)
                    {
                        if (!taxTypeList.Contains(footerTaxType))
                        {
                            taxTypeList.Add(footerTaxType);
                        }
                    }
                }
            }
            return ValidateItemWithTax(ctrl, dbSetting, taxDate, taxTypeList);
        }

        /// <summary>
        /// Asks the user to confirm up to three conditions: ZRL codes while
        /// AutomaticConvertZRLtoSR0 is on and taxDate is in the zero-rate window, GST codes dated
        /// after the window, and SST codes dated before the SST start. The first prompt the user
        /// declines returns false. It returns true if no condition is raised or the user confirms
        /// every prompt.
        /// </summary>
        public static bool ValidateItemWithTax(Control ctrl, DBSetting dbSetting, DateTime taxDate, List<string> taxTypeList)
        {
            DateTime sstStartDate = GetSSTStartDate(dbSetting);
            DBRegistry registry = DBRegistry.Create(dbSetting);
            bool useTaxType = registry.GetBoolean(new UseTaxType());
            bool convertZRLToSR0 = registry.GetBoolean(new AutomaticConvertZRLtoSR0());
            GeneralSetting generalSetting = GeneralSetting.GetOrCreate(dbSetting);
            string taxBaseCurrencyCode = registry.GetString(new TaxBaseCurrencyCode()) ?? "";
            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = generalSetting.LocalCurrencyCode;
            }
            bool isZRLConvertedInPeriod = (convertZRLToSR0 && (taxDate.CompareTo(myGSTZeroRateStartDate) >= 0)) && (taxDate.CompareTo(myGSTZeroRateEndDate) <= 0);
            bool afterZeroRatePeriod = taxDate.CompareTo(myGSTZeroRateEndDate) > 0;
            bool beforeSSTStart = taxDate.CompareTo(sstStartDate) < 0;
            bool hasZRLTaxCode = false;
            bool hasGSTTaxCode = false;
            bool hasSSTTaxCode = false;
            // These collect tax type names, not IRAS codes, without duplicates, for listing in the
            // confirmation messages.
            List<string> gstTaxTypes = new List<string>();
            List<string> sstTaxTypes = new List<string>();
            if (useTaxType && (taxBaseCurrencyCode == "MYR"))
            {
                foreach (string taxType in taxTypeList)
                {
                    if (taxType != null)
                    {
                        // An unknown tax type yields an empty item, which raises none of the three
                        // flags.
                        object irasTaxCode = dbSetting.ExecuteScalar("Select IRASTaxCode From TaxType Where TaxType=?", new object[] { taxType });
                        string item = string.Empty;
                        if (irasTaxCode != null)
                        {
                            item = irasTaxCode.ToString();
                        }
                        if (isZRLConvertedInPeriod && (!hasZRLTaxCode && (item == "ZRL")))
                        {
                            hasZRLTaxCode = true;
                        }
                        if (afterZeroRatePeriod && myGSTTaxCodeList.Contains(item))
                        {
                            if (!gstTaxTypes.Contains(taxType))
                            {
                                gstTaxTypes.Add(taxType);
                            }
                            if (!hasGSTTaxCode)
                            {
                                hasGSTTaxCode = true;
                            }
                        }
                        if (beforeSSTStart && mySSTTaxCodeList.Contains(item))
                        {
                            if (!sstTaxTypes.Contains(taxType))
                            {
                                sstTaxTypes.Add(taxType);
                            }
                            if (!hasSSTTaxCode)
                            {
                                hasSSTTaxCode = true;
                            }
                        }
                    }
                }
            }
            // The prompts run in the fixed order ZRL, GST, SST, and declining one stops before any
            // later prompt appears.
            if (hasZRLTaxCode && !AppMessage.ShowConfirmMessage(ctrl, Localizer.GetString(GSTHelperStringId.Code_Confirm), Localizer.GetString(GSTHelperStringId.ConfirmMessage_DetailItemWithZRLTaxCodeInThisDocument)))
            {
                return false;
            }
            // The message is filled with the comma-joined GST tax types and the zero-rate end date
            // formatted by GeneralSetting.
            if (hasGSTTaxCode && !AppMessage.ShowConfirmMessage(ctrl, Localizer.GetString(GSTHelperStringId.Code_Confirm), Localizer.GetString(GSTHelperStringId.ConfirmMessage_DetailItemWithGSTTaxCodeInThisDocument, new object[] { StringHelper.IListToCommaString(gstTaxTypes), GeneralSetting.GetOrCreate(dbSetting).FormatDate(myGSTZeroRateEndDate) })))
            {
                return false;
            }
            // The message is filled with the comma-joined SST tax types and the SST start date
            // formatted by GeneralSetting.
            if (hasSSTTaxCode && !AppMessage.ShowConfirmMessage(ctrl, Localizer.GetString(GSTHelperStringId.Code_Confirm), Localizer.GetString(GSTHelperStringId.ConfirmMessage_DetailItemWithSSTTaxCodeInThisDocument, new object[] { StringHelper.IListToCommaString(sstTaxTypes), GeneralSetting.GetOrCreate(dbSetting).FormatDate(sstStartDate) })))
            {
                return false;
            }
            return true;
        }
    }
}
