/*
 * Builds the report tables for a tax return from a loaded TaxSummary table, and computes
 * partial-exemption and capital-goods schedule results, saving them when asked.
 * CreateNewTaxSummaryTable routes each TaxSummary row into a supply, purchase or zero-rate table
 * and sums its local amounts there. If a partial-exemption table (GSTPartialExemptionPeriod or
 * GSTPartialExemptionDeminimis) is already in the DataSet, it then rewrites the TX-RE and TX-ES
 * purchase rows from it. AddGSTPartialExemption and GetGSTPartialExemptionDeMinimis reload
 * TaxSummary, total its amounts into fixed code buckets and pass them to a partial-exemption
 * entity inside a transaction. PostTaxTransAudit(false) runs before that transaction starts and
 * PostTaxTransAudit(true) runs after it ends, and AddGSTCapitalGoodsSchedule follows the same
 * transaction and audit bracket. The class fields myDBSetting, myDecimalSetting and
 * myModuleControl are shared by all of these methods.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Data.SqlClient;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.GST;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.ARAP;
using Convert = CYDETOR.Data.Convert;
using DataError = CYDETOR.Data.DataError;

namespace CYDETOR.TelroNex.GSTProcessor
{
    public partial class GSTProcessorCommand
    {
        #region FillTaxSummaryTable
        /// <summary>
        /// Needs ds to already hold the TaxSummary and CompanyInfo tables. Rows.Find throws unless
        /// a table has a primary key, so the three Create...TaxSummaryTable helpers must key their
        /// tables by the TaxType string. Only rows those helpers create can receive amounts; this
        /// method never adds rows to them.
        /// </summary>
        protected void CreateNewTaxSummaryTable(DataSet ds, DateTime fromDate, DateTime toDate)
        {
            // This table always gets exactly one row, holding the period text and the two dates
            // for the report header.
            DataTable taxSummaryInfoTable = new DataTable("TaxSummaryInfo");
            DataTable supplyTaxSummaryTable = CreateSupplyTaxSummaryTable();
            DataTable purchaseTaxSummaryTable = CreatePurchaseTaxSummaryTable();
            DataTable addInfoTaxSummaryTable = CreateAddInfoTaxSummaryTable();

            //Add column to tables
            if (!taxSummaryInfoTable.Columns.Contains("TaxPeriod")) taxSummaryInfoTable.Columns.Add("TaxPeriod", typeof(string));
            if (!taxSummaryInfoTable.Columns.Contains("FromDate")) taxSummaryInfoTable.Columns.Add("FromDate", typeof(DateTime));
            if (!taxSummaryInfoTable.Columns.Contains("ToDate")) taxSummaryInfoTable.Columns.Add("ToDate", typeof(DateTime));

            // Each column is added only when missing, so a definition already made by a helper is
            // kept. In rows the helper already created, a newly added amount column starts as
            // DBNull until a TaxSummary row adds to it.
            if (!supplyTaxSummaryTable.Columns.Contains("LocalTaxableAmt")) supplyTaxSummaryTable.Columns.Add("LocalTaxableAmt", typeof(decimal));
            if (!supplyTaxSummaryTable.Columns.Contains("LocalTax")) supplyTaxSummaryTable.Columns.Add("LocalTax", typeof(decimal));

            if (!purchaseTaxSummaryTable.Columns.Contains("LocalTaxableAmt")) purchaseTaxSummaryTable.Columns.Add("LocalTaxableAmt", typeof(decimal));
            if (!purchaseTaxSummaryTable.Columns.Contains("LocalTaxClaim")) purchaseTaxSummaryTable.Columns.Add("LocalTaxClaim", typeof(decimal));
            if (!purchaseTaxSummaryTable.Columns.Contains("LocalTaxNonClaim")) purchaseTaxSummaryTable.Columns.Add("LocalTaxNonClaim", typeof(decimal));

            if (!addInfoTaxSummaryTable.Columns.Contains("LocalTaxableAmt")) addInfoTaxSummaryTable.Columns.Add("LocalTaxableAmt", typeof(decimal));
            if (!addInfoTaxSummaryTable.Columns.Contains("LocalTaxDesc")) addInfoTaxSummaryTable.Columns.Add("LocalTaxDesc", typeof(string));

            DataRow row = taxSummaryInfoTable.NewRow();

            // Each date is written as a two-digit day, an abbreviated month name and a four-digit
            // year, and the two are joined by " - ". The invariant culture keeps the month names
            // the same whatever the thread's culture is.
            string taxPeriodText = fromDate.ToString("dd MMM yyyy", CultureInfo.InvariantCulture) + " - " + toDate.ToString("dd MMM yyyy", CultureInfo.InvariantCulture);
            row["TaxPeriod"] = taxPeriodText;
            row["FromDate"] = fromDate;
            row["ToDate"] = toDate;

            taxSummaryInfoTable.Rows.Add(row);


            //assign taxrate seq TaxPeriod FromDate & ToDate
            {
                // The period columns are added with a DefaultValue. Rows already in the table take
                // that value when the column is added, and rows added later take it too. This
                // gives every summary row the same period and dates without a per-row loop.
                if (!supplyTaxSummaryTable.Columns.Contains("TaxPeriod"))
                {
                    System.Data.DataColumn newColumn = new System.Data.DataColumn("TaxPeriod", typeof(System.String));
                    newColumn.DefaultValue = taxPeriodText;
                    supplyTaxSummaryTable.Columns.Add(newColumn);
                }

                if (!supplyTaxSummaryTable.Columns.Contains("FromDate"))
                {
                    System.Data.DataColumn newColumn = new System.Data.DataColumn("FromDate", typeof(System.DateTime));
                    newColumn.DefaultValue = fromDate;
                    supplyTaxSummaryTable.Columns.Add(newColumn);
                }

                if (!supplyTaxSummaryTable.Columns.Contains("ToDate"))
                {
                    System.Data.DataColumn newColumn = new System.Data.DataColumn("ToDate", typeof(System.DateTime));
                    newColumn.DefaultValue = toDate;
                    supplyTaxSummaryTable.Columns.Add(newColumn);
                }

                if (!purchaseTaxSummaryTable.Columns.Contains("TaxPeriod"))
                {
                    System.Data.DataColumn newColumn = new System.Data.DataColumn("TaxPeriod", typeof(System.String));
                    newColumn.DefaultValue = taxPeriodText;
                    purchaseTaxSummaryTable.Columns.Add(newColumn);
                }

                if (!purchaseTaxSummaryTable.Columns.Contains("FromDate"))
                {
                    System.Data.DataColumn newColumn = new System.Data.DataColumn("FromDate", typeof(System.DateTime));
                    newColumn.DefaultValue = fromDate;
                    purchaseTaxSummaryTable.Columns.Add(newColumn);
                }

                if (!purchaseTaxSummaryTable.Columns.Contains("ToDate"))
                {
                    System.Data.DataColumn newColumn = new System.Data.DataColumn("ToDate", typeof(System.DateTime));
                    newColumn.DefaultValue = toDate;
                    purchaseTaxSummaryTable.Columns.Add(newColumn);
                }

                if (!addInfoTaxSummaryTable.Columns.Contains("TaxPeriod"))
                {
                    System.Data.DataColumn newColumn = new System.Data.DataColumn("TaxPeriod", typeof(System.String));
                    newColumn.DefaultValue = taxPeriodText;
                    addInfoTaxSummaryTable.Columns.Add(newColumn);
                }

                if (!addInfoTaxSummaryTable.Columns.Contains("FromDate"))
                {
                    System.Data.DataColumn newColumn = new System.Data.DataColumn("FromDate", typeof(System.DateTime));
                    newColumn.DefaultValue = fromDate;
                    addInfoTaxSummaryTable.Columns.Add(newColumn);
                }

                if (!addInfoTaxSummaryTable.Columns.Contains("ToDate"))
                {
                    System.Data.DataColumn newColumn = new System.Data.DataColumn("ToDate", typeof(System.DateTime));
                    newColumn.DefaultValue = toDate;
                    addInfoTaxSummaryTable.Columns.Add(newColumn);
                }
            }

            //distribute data into the new table
            foreach (DataRow oldRow in ds.Tables["TaxSummary"].Rows)
            {
                DataRow newRow = null;

                // The zero-rate flag is checked first, so a zero-rated row goes to the add-info
                // table even when it is a purchase. Any SupplyPurchase value other than "S",
                // including an empty one, is routed to the purchase table.
                if (Convert.TextToBoolean(oldRow["IsZeroRate"]))
                {
                    newRow = addInfoTaxSummaryTable.Rows.Find(oldRow["TaxType"].ToString());
                }
                else if (oldRow["SupplyPurchase"].ToString() == "S")
                {
                    newRow = supplyTaxSummaryTable.Rows.Find(oldRow["TaxType"].ToString());
                }
                else
                {
                    newRow = purchaseTaxSummaryTable.Rows.Find(oldRow["TaxType"].ToString());
                }

                // A TaxSummary row whose TaxType has no matching row in its target table is
                // dropped without any error.
                if (newRow != null)
                {
                    // Zero amounts are skipped, so a target cell that only ever meets zero amounts
                    // keeps the value it started with, which may be DBNull.
                    if (Convert.ToDecimal(oldRow["LocalTotalTaxableAmt"]) != 0)
                    {
                        newRow["LocalTaxableAmt"] = Convert.ToDecimal(newRow["LocalTaxableAmt"]) + Convert.ToDecimal(oldRow["LocalTotalTaxableAmt"]);
                    }

                    // Zero-rate rows never add tax. The add-info table therefore gathers only
                    // taxable amounts, and its LocalTaxDesc is filled in further down.
                    if (Convert.ToDecimal(oldRow["LocalTotalTax"]) != 0 && !Convert.TextToBoolean(oldRow["IsZeroRate"]))
                    {
                        if (oldRow["SupplyPurchase"].ToString() == "P")
                        {
                            string taxCode = oldRow["IRASTaxCode"].ToString();
                            // The comparison ignores case. For example, a purchase row coded
                            // "tx-nc" with LocalTotalTax 7 adds 7 to LocalTaxNonClaim. A row with
                            // any other code, such as "TX", adds its 7 to LocalTaxClaim instead.
                            if (string.Compare(taxCode, "BL", true) == 0 || string.Compare(taxCode, "TX-NC", true) == 0)
                            {
                                newRow["LocalTaxNonClaim"] = Convert.ToDecimal(newRow["LocalTaxNonClaim"]) + Convert.ToDecimal(oldRow["LocalTotalTax"]);
                            }
                            else
                            {
                                newRow["LocalTaxClaim"] = Convert.ToDecimal(newRow["LocalTaxClaim"]) + Convert.ToDecimal(oldRow["LocalTotalTax"]);
                            }
                        }
                        else
                        {
                            newRow["LocalTax"] = Convert.ToDecimal(newRow["LocalTax"]) + Convert.ToDecimal(oldRow["LocalTotalTax"]);
                        }
                    }
                }
            }

            #region modify IR percentage / DMR Status

            // This block runs only when a partial-exemption table was merged into ds before this
            // call. If both tables are present, only the period table is read.
            if (ds.Tables.Contains("GSTPartialExemptionPeriod") || ds.Tables.Contains("GSTPartialExemptionDeminimis"))
            {
                bool isDeminimis = false;
                decimal irRate = 0;

                // These two running totals are shared by every TX-RE row passed through
                // CalcRoundedValue. Because of this, the per-row rounded claims add up to the
                // rounded grand total.
                decimal accClaimRounded;
                accClaimRounded = 0;
                decimal prevClaimRounded;
                prevClaimRounded = 0;

                if (ds.Tables.Contains("GSTPartialExemptionPeriod"))
                {
                    // Each Calculated row overwrites the previous values, so the last Calculated
                    // row in table order decides the outcome. If no row is Calculated, isDeminimis
                    // stays false and irRate stays 0, so every TX-RE claim shows 0.
                    foreach (DataRow peRow in ds.Tables["GSTPartialExemptionPeriod"].Rows)
                    {
                        if (peRow["Status"].ToString() == PartialExemptionStatus.Calculated.ToString())
                        {
                            isDeminimis = Convert.TextToBoolean(peRow["IsDeminimis"]);
                            irRate = Convert.ToDecimal(peRow["IRRate"]);

                            decimal estaxClaim = Convert.ToDecimal(peRow["ESTaxClaim"]);
                            decimal retaxClaim = Convert.ToDecimal(peRow["RETaxClaim"]);
                        }
                    }
                }
                else
                {
                    foreach (DataRow peRow in ds.Tables["GSTPartialExemptionDeminimis"].Rows)
                    {
                        if (peRow["Status"].ToString() == PartialExemptionStatus.Calculated.ToString())
                        {
                            isDeminimis = Convert.TextToBoolean(peRow["IsDeminimis"]);
                            irRate = Convert.ToDecimal(peRow["IRRate"]);

                            decimal estaxClaim = Convert.ToDecimal(peRow["ESTaxClaim"]);
                            decimal retaxClaim = Convert.ToDecimal(peRow["RETaxClaim"]);
                        }
                    }
                }

                // Rows are handled in table order. That order matters, because the rounding carry
                // in CalcRoundedValue moves each row's rounding difference on to the next row.
                foreach (DataRow pRow in purchaseTaxSummaryTable.Rows)
                {
                    string taxCode = pRow["IRASTaxCode"].ToString();

                    string oriDesc = pRow["SummaryDesc"].ToString();

                    if (string.Compare(taxCode, "TX-RE", true) == 0)
                    {
                        if (isDeminimis)
                        {
                            // When isDeminimis is true, the full rate is shown as a fixed label
                            // and no claim amount is calculated.
                            pRow["SummaryDesc"] = string.Format("{0} (IRR: 100%)", oriDesc);
                        }
                        else
                        {
                            decimal claimValueRounded = 0;
                            if (pRow["LocalTaxClaim"] != DBNull.Value)
                            {
                                decimal ori = Convert.ToDecimal(pRow["LocalTaxClaim"]);
                                // The claim is the claimable tax times the rate as a percentage.
                                // For example, a LocalTaxClaim of 200 at an irRate of 35.5 gives
                                // 200 × 35.5 / 100 = 71.
                                decimal claimValue = Convert.ToDecimal(pRow["LocalTaxClaim"]) * irRate / 100;

                                claimValueRounded = CalcRoundedValue(ref accClaimRounded, ref prevClaimRounded, claimValue);
                            }

                            // irRate is written with "0.##", so 35.50 appears as "35.5" and 40
                            // appears as "40". claimValueRounded uses the default decimal
                            // formatting of the current culture.
                            pRow["SummaryDesc"] = string.Format("{0} (IRR: {1}%, Claim: RM {2})", oriDesc, irRate.ToString("0.##"), claimValueRounded);
                        }

                        // Whether or not isDeminimis is true, the whole TX-RE tax moves from the
                        // claim column to the non-claim column; the claimable part appears only in
                        // the description. The copy has to happen before the claim cell is
                        // cleared.
                        pRow["LocalTaxNonClaim"] = pRow["LocalTaxClaim"];
                        pRow["LocalTaxClaim"] = DBNull.Value;
                    }
                    else if (string.Compare(taxCode, "TX-ES", true) == 0)
                    {
                        // A TX-ES row keeps its claim when isDeminimis is true. Otherwise its
                        // whole claim moves to the non-claim column, in the same order as for
                        // TX-RE.
                        if (isDeminimis)
                        {
                            pRow["SummaryDesc"] = string.Format("{0} (DMR: Pass)", oriDesc);
                        }
                        else
                        {
                            pRow["SummaryDesc"] = string.Format("{0} (DMR: Fail)", oriDesc);
                            pRow["LocalTaxNonClaim"] = pRow["LocalTaxClaim"];
                            pRow["LocalTaxClaim"] = DBNull.Value;
                        }
                    }
                }
            }
            #endregion

            //SuppliesSR0GNil
            decimal gstRate = 0;
            // The indexer returns null when CompanyInfo is missing, so the Rows access below would
            // fail. If the table has no rows, gstRate stays 0 and no suspended-tax text is
            // written.
            DataTable companyInfoTable = ds.Tables["CompanyInfo"];
            if (companyInfoTable.Rows.Count > 0)
            {
                gstRate = Convert.ToDecimal(companyInfoTable.Rows[0]["GSTRate"]);
            }

            decimal zeroRateSuppliesSuspendedTax = 0;
            // For each row coded IS, the suspended tax is its taxable amount times the rate as a
            // percentage. For example, 1000 at a rate of 6 gives 60. A description is set only
            // when that result is positive. The "\n" puts "(Suspended)" on the line below the
            // rounded amount.
            foreach (DataRow irow in addInfoTaxSummaryTable.Rows)
            {
                if (string.Compare(irow["IRASTaxCode"].ToString(), "IS", true) == 0)
                {
                    zeroRateSuppliesSuspendedTax = Convert.ToDecimal(irow["LocalTaxableAmt"]) * gstRate / 100;
                    if (zeroRateSuppliesSuspendedTax > 0)
                        irow["LocalTaxDesc"] = string.Format("{0}\n(Suspended)", this.myDecimalSetting.RoundToCurrencyDBObject(zeroRateSuppliesSuspendedTax).ToString());
                }
            }

            // Each table is added only if ds has no table of that name yet. When a table with that
            // name already exists, it is kept and the table built here is discarded.
            if (!ds.Tables.Contains("TaxSummaryInfo")) ds.Tables.Add(taxSummaryInfoTable);
            if (!ds.Tables.Contains("SupplyTaxSummary")) ds.Tables.Add(supplyTaxSummaryTable);
            if (!ds.Tables.Contains("PurchaseTaxSummary")) ds.Tables.Add(purchaseTaxSummaryTable);
            if (!ds.Tables.Contains("AddInfoTaxSummary")) ds.Tables.Add(addInfoTaxSummaryTable);
        }

        /// <summary>
        /// Returns this value's share of a rounded running total: the new rounded total minus the
        /// previous rounded total. The caller must start both ref values at zero and pass the same
        /// variables on every call. For example, if RoundCurrency rounds to two places, 0.333,
        /// 0.333 and 0.334 give totals of 0.33, 0.67 and 1.00. The values returned are 0.33, 0.34
        /// and 0.33, which add up to exactly 1.00.
        /// </summary>
        private decimal CalcRoundedValue(ref decimal accValue, ref decimal prevValue, decimal value)
        {
            accValue += value;
            decimal accValueRounded = this.myDecimalSetting.RoundCurrency(accValue);
            decimal ret = accValueRounded - prevValue;
            prevValue = accValueRounded;
            return ret;
        }

        /// <summary>
        /// Requires a SupplyGSICCode table in ds. Blank MSICCode values are filled from the parent
        /// account first, so that a child account's amounts join its parent's group in the grouping
        /// pass. A blank code with no parent account stays blank and is grouped under the empty
        /// key.
        /// </summary>
        protected void AssignGSICCodeForSupplyGSICCodeTable(DataSet ds)
        {
            foreach (DataRow row in ds.Tables["SupplyGSICCode"].Rows)
            {
                string gsicCode = row["MSICCode"].ToString();
                string parentAccNo = row["ParentAccNo"].ToString();
                if (gsicCode == "" && parentAccNo != "")
                {
                    row["MSICCode"] = FindParentAccNoMSICCode(row["ParentAccNo"].ToString());
                }
            }

            DataTable newDateTable = new DataTable("SummarySupplyGSICCode");
            if (!newDateTable.Columns.Contains("MSICCode"))
                newDateTable.Columns.Add("MSICCode", typeof(string));

            if (!newDateTable.Columns.Contains("LocalTax"))
                newDateTable.Columns.Add("LocalTax", typeof(decimal));

            if (!newDateTable.Columns.Contains("LocalTaxableAmt"))
                newDateTable.Columns.Add("LocalTaxableAmt", typeof(decimal));

            // The primary key lets Rows.Find look up an existing group. Because CaseSensitive is
            // left at its default of false, codes that differ only in case share one row.
            newDateTable.PrimaryKey = new DataColumn[] { newDateTable.Columns["MSICCode"] };

            foreach (DataRow row in ds.Tables["SupplyGSICCode"].Rows)
            {
                // The first row for a code creates a new group, and later rows for that code add
                // to it. For example, two rows coded X with LocalTax 5 and 3 become one row with
                // LocalTax 8.
                DataRow newRow = newDateTable.Rows.Find(row["MSICCode"].ToString());
                if (newRow == null)
                {
                    DataRow dr = newDateTable.NewRow();
                    dr["MSICCode"] = row["MSICCode"].ToString();
                    dr["LocalTax"] = Convert.ToDecimal(row["LocalTax"]);
                    dr["LocalTaxableAmt"] = Convert.ToDecimal(row["LocalTaxableAmt"]);

                    newDateTable.Rows.Add(dr);
                }
                else
                {
                    newRow["LocalTax"] = Convert.ToDecimal(newRow["LocalTax"]) + Convert.ToDecimal(row["LocalTax"]);
                    newRow["LocalTaxableAmt"] = Convert.ToDecimal(newRow["LocalTaxableAmt"]) + Convert.ToDecimal(row["LocalTaxableAmt"]);
                }
            }

            // If ds already holds a SummarySupplyGSICCode table, it is kept and the grouping built
            // here is discarded.
            if (!ds.Tables.Contains("SummarySupplyGSICCode")) ds.Tables.Add(newDateTable);
        }
        #endregion

        /// <summary>
        /// Returns null in three cases: the module check is requested and the module is off; the
        /// entity reports no partial exemption; or a SqlException is handled in the catch. Passing
        /// gstSeq -1 gives a preview that is never saved.
        /// </summary>
        protected DataSet AddGSTPartialExemption(DateTime fromDate, DateTime toDate, int gstSeq, bool checkPartialExemptionModule)
        {
            DataSet reportDS = null;
            DataSet taxSummaryDS = new DataSet();

            if (checkPartialExemptionModule)
            {
                if (!this.myModuleControl.ModuleController.GSTPartialExemption.Enable)
                {
                    return reportDS;
                }
            }

            // 1. supp
            List<string> suppTTList1 = new List<string> { "SR", "SR-MS", "ZRL", "ZRE", "DS", "RS", "GS", "ZDA", "OS-TXM", "NTX" };
            // 2. supp
            List<string> eTList = new List<string> { "ES", "IES" };
            // 3. supp
            List<string> suppTTCGList1 = new List<string> { "SR-CG", "ZRE-CG", "RS-CG", "GS-CG", "ZDA-CG", "OS-TXM-CG", "NTX-CG" };
            // 4. supp
            List<string> suppTTCGList2 = new List<string> { "SR-CG", "ZRE-CG", "RS-CG", "GS-CG", "ZDA-CG", "OS-TXM-CG", "NTX-CG", "ES-CG" };
            // 5. supp
            List<string> suppTTList2 = new List<string> { "DS-ATMS" };
            // 6. supp
            List<string> suppTTList3 = new List<string> { "DS-I" };

            // 7. supp
            List<string> suppETList = new List<string> { "IES" };
            // 8. supp
            List<string> suppESList = new List<string> { "ES-GU" };


            decimal ttSrSR = 0;
            decimal eTtList = 0;
            decimal ttSrCGSR = 0;
            decimal ttSrCGSRME = 0;
            decimal dsAtmsSRME = 0;
            decimal dsISR = 0;
            decimal iETtListSR = 0;
            decimal esGuListSRME = 0;

            decimal taTX = 0;
            decimal taTXRE = 0;

            // These calls fill the TaxSummary table that the loop below reads, using a DataSet of
            // its own. The caller's report DataSet is not touched.
            LoadTaxSummaryTable(taxSummaryDS, fromDate, toDate);
            LoadTaxDateSummaryTable(taxSummaryDS, fromDate, toDate);

            foreach (DataRow com in taxSummaryDS.Tables["TaxSummary"].Rows)
            {
                if (com["SupplyPurchase"].ToString() == "S")
                {
                    if (suppTTList1.Contains(com["IRASTaxCode"].ToString()))
                    {
                        ttSrSR += Convert.ToDecimal(com["LocalTotalTaxableAmt"]);
                    }

                    if (eTList.Contains(com["IRASTaxCode"].ToString()))
                    {
                        eTtList += Convert.ToDecimal(com["LocalTotalTaxableAmt"]);
                    }

                    if (suppTTCGList1.Contains(com["TaxType"].ToString()))
                    {
                        ttSrCGSR += Convert.ToDecimal(com["LocalTotalTaxableAmt"]);
                    }

                    if (suppTTCGList2.Contains(com["TaxType"].ToString()))
                    {
                        ttSrCGSRME += Convert.ToDecimal(com["LocalTotalTaxableAmt"]);
                    }

                    if (suppTTList2.Contains(com["TaxType"].ToString()))
                    {
                        dsAtmsSRME += Convert.ToDecimal(com["LocalTotalTaxableAmt"]);
                    }

                    if (suppTTList3.Contains(com["TaxType"].ToString()))
                    {
                        dsISR += Convert.ToDecimal(com["LocalTotalTaxableAmt"]);
                    }

                    if (suppETList.Contains(com["IRASTaxCode"].ToString()))
                    {
                        iETtListSR += Convert.ToDecimal(com["LocalTotalTaxableAmt"]);
                    }

                    if (suppESList.Contains(com["TaxType"].ToString()))
                    {
                        esGuListSRME += Convert.ToDecimal(com["LocalTotalTaxableAmt"]);
                    }
                }
                else
                {
                    // Any row that is not a supply is treated as a purchase. Its tax, not its
                    // taxable amount, is added to ESTax when coded TX-ES and to RETax when coded
                    // TX-RE; the codes are matched with case.
                    List<string> purTTList1 = new List<string> { "TX-ES" };
                    if (purTTList1.Contains(com["IRASTaxCode"].ToString()))
                    {
                        taTX += Convert.ToDecimal(com["LocalTotalTax"]);
                    }

                    List<string> purTTList2 = new List<string> { "TX-RE" };
                    if (purTTList2.Contains(com["IRASTaxCode"].ToString()))
                    {
                        taTXRE += Convert.ToDecimal(com["LocalTotalTax"]);
                    }
                }
            }

            // PostTaxTransAudit(false) is paired with PostTaxTransAudit(true) in the finally
            // block. That call runs whether the commit succeeds or the catch handles a SQL error.
            PostTaxTransAudit(false);
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                GSTPartialExemptionCommand dmini = GSTPartialExemptionCommand.Create(dbSetting);
                // The entity is loaded or created for this period and sequence, and the totals
                // computed above are then written onto it.
                GSTPartialExemptionEntity pe = dmini.GetOrCreateGSTPartialExemptionEntity(fromDate, toDate, gstSeq);

                pe.TTaxableAmt = ttSrSR;
                pe.ETaxableAmt = eTtList;
                pe.R1_O1TaxableAmt = ttSrCGSR;
                pe.R1_O2TaxableAmt = ttSrCGSRME;
                pe.R2TaxableAmt = dsAtmsSRME;
                pe.R3TaxableAmt = dsISR;
                pe.R4TaxableAmt = iETtListSR;
                pe.R5TaxableAmt = esGuListSRME;
                pe.ESTax = taTX;
                pe.RETax = taTXRE;

                // When this returns false, nothing is saved and null is returned, although the
                // transaction still commits.
                bool calculated = pe.IsPartialExemption();

                // The settings are reloaded and validated before SaveData. A gstSeq of -1 or below
                // skips saving but still builds the report tables.
                if (calculated && gstSeq > -1)  //only saveble save for specific tax period
                {
                    dmini.ReloadGSTSetting();
                    dmini.ValidateGSTSetting();

                    pe.SaveData();
                }

                if (calculated)
                {
                    pe.ReloadGSTProcessorPeriodTable();
                    DataTable periodTable = pe.GSTProcessorPeriodTable;
                    DataTable annualTable = pe.GSTProcessorAnnualTable;

                    periodTable.TableName = "GSTPartialExemptionPeriod";
                    annualTable.TableName = "GSTPartialExemptionAnnual";

                    // In a preview, the dates of each Calculated row are set to the requested
                    // period before the rows are returned.
                    if (gstSeq == -1) //for preview and preview tax summary only
                    {
                        foreach (DataRow row in periodTable.Rows)
                        {
                            if (row["Status"].ToString() == PartialExemptionStatus.Calculated.ToString())
                            {
                                row["FromDate"] = fromDate;
                                row["ToDate"] = toDate;
                            }
                        }
                    }

                    reportDS = new DataSet();
                    // The period table is always returned when a result is calculated, while the
                    // annual table is included only when it has rows.
                    reportDS.Tables.Add(periodTable);

                    if (annualTable.Rows.Count > 0)
                    {
                        reportDS.Tables.Add(annualTable);
                    }
                }

                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
                PostTaxTransAudit(true);
            }

            return reportDS;
        }

        /// <summary>
        /// isDeminimis starts as true and is overwritten only when the module is on and the entity
        /// reports a partial exemption. So a disabled module, or a period with no partial
        /// exemption, reports true.
        /// </summary>
        public bool CheckGSTPartialExemptionDeMinimis(DateTime fromDate, DateTime toDate)
        {
            bool isDeminimis = true;
            GetGSTPartialExemptionDeMinimis(fromDate, toDate, true, false, ref isDeminimis);
            return isDeminimis;
        }

        /// <summary>
        /// Returns the deminimis report tables. createJEDoc decides whether the result is also
        /// validated and saved.
        /// </summary>
        protected DataSet GetGSTPartialExemptionDeMinimis(DateTime fromDate, DateTime toDate, bool createJEDoc)
        {
            bool isDeminimis = true;
            return GetGSTPartialExemptionDeMinimis(fromDate, toDate, false, createJEDoc, ref isDeminimis);
        }

        /// <summary>
        /// gstSeq is fixed at -2 here, so the entity is always looked up under that sequence. The
        /// totals are built exactly as in AddGSTPartialExemption, so the two sets of lists must be
        /// kept in step.
        /// </summary>
        private DataSet GetGSTPartialExemptionDeMinimis(DateTime fromDate, DateTime toDate, bool checkOnly, bool createJEDoc, ref bool isDeminimis)
        {
            DataSet reportDS = null;
            DataSet taxSummaryDS = new DataSet();
            int gstSeq = -2;

            if (!this.myModuleControl.ModuleController.GSTPartialExemption.Enable)
            {
                return reportDS;
            }

            // 1. supp
            List<string> suppTTList1 = new List<string> { "SR", "SR-MS", "ZRL", "ZRE", "DS", "RS", "GS", "ZDA", "OS-TXM", "NTX" };
            // 2. supp
            List<string> eTList = new List<string> { "ES", "IES" };
            // 3. supp
            List<string> suppTTCGList1 = new List<string> { "SR-CG", "ZRE-CG", "RS-CG", "GS-CG", "ZDA-CG", "OS-TXM-CG", "NTX-CG" };
            // 4. supp
            List<string> suppTTCGList2 = new List<string> { "SR-CG", "ZRE-CG", "RS-CG", "GS-CG", "ZDA-CG", "OS-TXM-CG", "NTX-CG", "ES-CG", };
            // 5. supp
            List<string> suppTTList2 = new List<string> { "DS-ATMS" };
            // 6. supp
            List<string> suppTTList3 = new List<string> { "DS-I" };

            // 7. supp
            List<string> suppETList = new List<string> { "IES" };
            // 8. supp
            List<string> suppESList = new List<string> { "ES-GU" };


            decimal ttSrSR = 0;
            decimal eTtList = 0;
            decimal ttSrCGSR = 0;
            decimal ttSrCGSRME = 0;
            decimal dsAtmsSRME = 0;
            decimal dsISR = 0;
            decimal iETtListSR = 0;
            decimal esGuListSRME = 0;

            decimal taTX = 0;
            decimal taTXRE = 0;

            LoadTaxSummaryTable(taxSummaryDS, fromDate, toDate);
            LoadTaxDateSummaryTable(taxSummaryDS, fromDate, toDate);

            foreach (DataRow com in taxSummaryDS.Tables["TaxSummary"].Rows)
            {
                if (com["SupplyPurchase"].ToString() == "S")
                {
                    if (suppTTList1.Contains(com["IRASTaxCode"].ToString()))
                    {
                        ttSrSR += Convert.ToDecimal(com["LocalTotalTaxableAmt"]);
                    }

                    if (eTList.Contains(com["IRASTaxCode"].ToString()))
                    {
                        eTtList += Convert.ToDecimal(com["LocalTotalTaxableAmt"]);
                    }

                    if (suppTTCGList1.Contains(com["TaxType"].ToString()))
                    {
                        ttSrCGSR += Convert.ToDecimal(com["LocalTotalTaxableAmt"]);
                    }

                    if (suppTTCGList2.Contains(com["TaxType"].ToString()))
                    {
                        ttSrCGSRME += Convert.ToDecimal(com["LocalTotalTaxableAmt"]);
                    }

                    if (suppTTList2.Contains(com["TaxType"].ToString()))
                    {
                        dsAtmsSRME += Convert.ToDecimal(com["LocalTotalTaxableAmt"]);
                    }

                    if (suppTTList3.Contains(com["TaxType"].ToString()))
                    {
                        dsISR += Convert.ToDecimal(com["LocalTotalTaxableAmt"]);
                    }

                    if (suppETList.Contains(com["IRASTaxCode"].ToString()))
                    {
                        iETtListSR += Convert.ToDecimal(com["LocalTotalTaxableAmt"]);
                    }

                    if (suppESList.Contains(com["TaxType"].ToString()))
                    {
                        esGuListSRME += Convert.ToDecimal(com["LocalTotalTaxableAmt"]);
                    }
                }
                else
                {
                    List<string> purTTList1 = new List<string> { "TX-ES" };
                    if (purTTList1.Contains(com["IRASTaxCode"].ToString()))
                    {
                        taTX += Convert.ToDecimal(com["LocalTotalTax"]);
                    }

                    List<string> purTTList2 = new List<string> { "TX-RE" };
                    if (purTTList2.Contains(com["IRASTaxCode"].ToString()))
                    {
                        taTXRE += Convert.ToDecimal(com["LocalTotalTax"]);
                    }
                }
            }

            PostTaxTransAudit(false);
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                GSTPartialExemptionCommand dmini = GSTPartialExemptionCommand.Create(dbSetting);
                // This flag is set before GetOrCreateGSTPartialExemptionEntity, so the entity is
                // created with it already in effect.
                dmini.CheckDeminimisOnly = true;
                GSTPartialExemptionEntity pe = dmini.GetOrCreateGSTPartialExemptionEntity(fromDate, toDate, gstSeq);

                pe.TTaxableAmt = ttSrSR;
                pe.ETaxableAmt = eTtList;
                pe.R1_O1TaxableAmt = ttSrCGSR;
                pe.R1_O2TaxableAmt = ttSrCGSRME;
                pe.R2TaxableAmt = dsAtmsSRME;
                pe.R3TaxableAmt = dsISR;
                pe.R4TaxableAmt = iETtListSR;
                pe.R5TaxableAmt = esGuListSRME;
                pe.ESTax = taTX;
                pe.RETax = taTXRE;
                // The check-only path reads only IsDeMinimis; it never saves anything and never
                // returns tables.
                if (pe.IsPartialExemption())
                {
                    if (checkOnly)
                    {
                        isDeminimis = pe.IsDeMinimis;
                    }
                    else
                    {
                        if (createJEDoc)
                        {
                            dmini.ReloadGSTSetting();
                            dmini.ValidateGSTSetting();
                            pe.SaveData();
                        }

                        pe.ReloadGSTProcessorDeminimisTable();
                        DataTable newTable = pe.GSTProcessorDeminimisTable;
                        newTable.TableName = "GSTPartialExemptionDeminimis";
                        // A report DataSet is made only when the deminimis table has rows.
                        // Calculated rows always get the requested dates here, because this method
                        // has no separate preview sequence.
                        if (newTable.Rows.Count > 0)
                        {
                            foreach (DataRow row in newTable.Rows)
                            {
                                if (row["Status"].ToString() == PartialExemptionStatus.Calculated.ToString())
                                {
                                    row["FromDate"] = fromDate;
                                    row["ToDate"] = toDate;
                                }
                            }

                            reportDS = new DataSet();
                            reportDS.Tables.Add(newTable);
                        }
                    }
                }

                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
                PostTaxTransAudit(true);
            }

            return reportDS;
        }

        /// <summary>
        /// Runs on the caller's DBSetting, with no transaction or audit bracket of its own. The
        /// caller decides whether the delete is committed.
        /// </summary>
        internal void DeleteGSTPartialExemption(DBSetting dbSetting, DateTime fromDate, DateTime toDate, int gstSeq, bool isDeleteGSTDocument)
        {
            GSTPartialExemptionCommand dmini = GSTPartialExemptionCommand.Create(dbSetting);
            dmini.IsDeleteGSTDocument = isDeleteGSTDocument;
            dmini.DeleteData(fromDate, toDate, gstSeq);
        }

        #region GSTCapitalGoodsSchedule

        /// <summary>
        /// When the module check is requested, both the partial-exemption module and the
        /// capital-goods module must be enabled. Returns null when either is off, when no schedule
        /// is found, or after a handled SqlException.
        /// </summary>
        protected DataSet AddGSTCapitalGoodsSchedule(DateTime fromDate, DateTime toDate, int gstSeq, bool checkGSTCapitalGoodsAdjustmentModule)
        {
            DataSet reportDS = null;
            if (checkGSTCapitalGoodsAdjustmentModule)
            {
                if (!this.myModuleControl.ModuleController.GSTPartialExemption.Enable || !myModuleControl.ModuleController.GSTCapitalGoodsAdjustment.Enable)
                {
                    return reportDS;
                }
            }

            PostTaxTransAudit(false);
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                GSTCapitalGoodsScheduleCommand cgs = GSTCapitalGoodsScheduleCommand.Create(dbSetting);
                GSTCapitalGoodsScheduleEntity schedule = cgs.GetOrCreateGSTProcessorForGSTCapitalGoodsSchedule(fromDate, toDate, gstSeq);

                if (schedule != null)
                {
                    // Only a specific period (gstSeq above -1) is saved.
                    // UpdateIRRateFromPartialExemption runs before validation and SaveData, so the
                    // saved schedule includes whatever that call sets.
                    if (gstSeq > -1)
                    {
                        schedule.UpdateIRRateFromPartialExemption();
                        cgs.ReloadGSTSetting();
                        cgs.ValidateGSTSetting();
                        schedule.SaveData(true);
                    }

                    // Copies are renamed and returned, so the entity's own master and detail
                    // tables keep their names and stay outside the new DataSet.
                    DataTable masterTable = schedule.GSTProcessorMasterTable.Copy();
                    DataTable detailTable = schedule.GSTProcessorDetailTable.Copy();

                    masterTable.TableName = "GSTCapitalGoodsAdjustmentMaster";
                    detailTable.TableName = "GSTCapitalGoodsAdjustmentDetail";

                    reportDS = new DataSet();
                    reportDS.Tables.Add(masterTable);
                    reportDS.Tables.Add(detailTable);
                }

                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
                PostTaxTransAudit(true);
            }

            return reportDS;
        }

        /// <summary>
        /// Works like DeleteGSTPartialExemption: it uses the caller's DBSetting and relies on the
        /// caller to commit.
        /// </summary>
        internal void DeleteGSTCapitalGoodsSchedule(DBSetting dbSetting, DateTime fromDate, DateTime toDate, int gstSeq, bool isDeleteGSTDocument)
        {
            GSTCapitalGoodsScheduleCommand cgs = GSTCapitalGoodsScheduleCommand.Create(dbSetting);
            cgs.IsDeleteGSTDocument = isDeleteGSTDocument;
            cgs.DeleteData(fromDate, toDate, gstSeq);
        }

        #endregion GSTCapitalGoodsSchedule
    }
}
