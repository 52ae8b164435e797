/*
 * Builds the GST report's summary tables and opens stored or freshly computed GST processor
 * records as entities. Each of the three summary builders makes a table with the same ten columns
 * and seeds it with fixed system rows. It then keys the table on TaxType and appends configured
 * tax types from the shared fields dtSupplyTaxType and dtPurchaseTaxType that are not already
 * present. The edit and view methods load a processor table by key and throw when it has no rows.
 * The instant view computes a full report data set for a date range and serializes it into a new
 * unsaved row.
 */
using System;
using System.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Const;

namespace CYDETOR.TelroNex.GSTProcessor {
    public partial class GSTProcessorCommand {
        /// <summary>
        /// Attaches the tax type and company tables to the report data set, then adds the tax
        /// summary and GSIC code data. It mutates ds in place and returns nothing.
        /// </summary>
        protected void AddOtherTablesInTaxReportDataSetAndMergeTaxCode(DataSet ds, DateTime fromDate, DateTime toDate) {
            // Both loads run before the checks below, which attach whatever the shared fields
            // dtSupplyTaxType, dtPurchaseTaxType and dtCompanyInfo hold at that point.
            LoadCompanyProfileAndGSTRate();
            LoadTaxType();

            // The check is by table name, so a data set that already holds a table of that name
            // keeps its own and the field's table is not added. Without the guard, a second Add of
            // a table already in this data set would throw.
            if (!ds.Tables.Contains("SupplyTaxType")) {
                ds.Tables.Add(this.dtSupplyTaxType);
            }

            if (!ds.Tables.Contains("PurchaseTaxType")) {
                ds.Tables.Add(this.dtPurchaseTaxType);
            }

            if (!ds.Tables.Contains("CompanyInfo")) {
                ds.Tables.Add(this.dtCompanyInfo);
            }

            // The summary and GSIC steps run last, so they see the tax type and company tables
            // added above.
            CreateNewTaxSummaryTable(ds, fromDate, toDate);
            AssignGSICCodeForSupplyGSICCodeTable(ds);
        }

        /// <summary>
        /// Returns a new table of output-tax summary lines. Fixed system lines come first, followed
        /// by every non-zero-rate supply tax type whose TaxType is not already a row. Rows fall
        /// into group 1 (standard rate) or group 2 (adjustments), and each group has its own
        /// zero-based Seq.
        /// </summary>
        protected DataTable CreateSupplyTaxSummaryTable() {
            // seq numbers group 1 rows and seq2 numbers group 2 rows. Both keep counting into the
            // loop below, so configured rows continue after the fixed ones.
            int seq = 0, seq2 = 0;
            DataTable dtTaxSummary = new DataTable("SupplyTaxSummary");
            // The same ten columns, in the same order, are built by all three summary methods. The
            // positional object arrays below depend on this order.
            dtTaxSummary.Columns.Add("TaxType", typeof(string));
            dtTaxSummary.Columns.Add("TaxRate", typeof(decimal));
            dtTaxSummary.Columns.Add("Description", typeof(string));
            dtTaxSummary.Columns.Add("IRASTaxCode", typeof(string));
            dtTaxSummary.Columns.Add("IsZeroRate", typeof(bool));
            dtTaxSummary.Columns.Add("IsSystemType", typeof(bool));
            dtTaxSummary.Columns.Add("SummaryDesc", typeof(string));
            dtTaxSummary.Columns.Add("GroupID", typeof(int));
            dtTaxSummary.Columns.Add("GroupIDName", typeof(string));
            dtTaxSummary.Columns.Add("Seq", typeof(int));

            //Supply Lines
            dtTaxSummary.Rows.Add(new object[] { "SR-S", this.myGSTRate, string.Format("Output Tax {0}% - Standard Rated Supplies", myGSTRateDisplay), "SR", false, true, "1. Supply - standard rated supplies, Govt. Tax Code: SR", 1, "STANDARD RATE", seq++});
            // Each array lists its values in column order. IsSystemType is true to mark a fixed
            // line, and seq++ stores the current count before raising it, so the first fixed row
            // has Seq 0 and the seventh has Seq 6.
            dtTaxSummary.Rows.Add(new object[] { "SR-CG", this.myGSTRate, string.Format("Output Tax {0}% - Disposal of business assets", myGSTRateDisplay), "SR", false, true, "2. Supply – Disposal of business assets, Govt. Tax Code: SR", 1, "STANDARD RATE", seq++ });
            dtTaxSummary.Rows.Add(new object[] { "SR-MS", this.myGSTRate, string.Format("Output Tax {0}% - Standard Rated Supplies under Margin Scheme", myGSTRateDisplay), "SR-MS", false, true, "3. Supply – standard rated supplies under margin scheme, Govt. Tax Code: SR-MS", 1, "STANDARD RATE", seq++ });
            dtTaxSummary.Rows.Add(new object[] { "SR-JWS", this.myGSTRate, string.Format("Output Tax {0}% - Standard Rated Supplies under Jeweller Scheme", myGSTRateDisplay), "SR-JWS", false, true, "4. Supply – standard rated supplies under jeweller scheme, Govt. Tax Code: SR-JWS", 1, "STANDARD RATE", seq++ });
            dtTaxSummary.Rows.Add(new object[] { "DS", this.myGSTRate, string.Format("Output Tax {0}% - Deemed Supplies", myGSTRateDisplay), "DS", false, true, "5. Supply – deemed supplies, Govt. Tax Code: DS", 1, "STANDARD RATE", seq++ });
            dtTaxSummary.Rows.Add(new object[] { "DS-I", this.myGSTRate, string.Format("Output Tax {0}% - Imported Services", myGSTRateDisplay), "DS", false, true, "6. Supply – Imported services, Govt. Tax Code: DS", 1, "STANDARD RATE", seq++ });
            dtTaxSummary.Rows.Add(new object[] { "DS-ATMS", this.myGSTRate, string.Format("Output Tax 0% - Disregarded Supplies under ATMS", myGSTRateDisplay), "DS", false, true, "7. Supply – disregarded supplies under ATMS, Govt. Tax Code: DS", 1, "STANDARD RATE", seq++ });

            //Adjustment Lines
            dtTaxSummary.Rows.Add(new object[] { "AJS-APBD", this.myGSTRate, string.Format("Output Tax {0}% - Adjustment: AP Bad Debt Relief", myGSTRateDisplay), "AJS", false, true, "1. Adjustment: AP Bad Debt Relief, Govt. Tax Code: AJS", 2, "Adjustments:", seq2++ });
            dtTaxSummary.Rows.Add(new object[] { "AJS-ARBD", this.myGSTRate, string.Format("Output Tax {0}% - Adjustment: AR Bad Debt Recovery", myGSTRateDisplay), "AJS", false, true, "2. Adjustment: AR Bad Debt Recovery, Govt. Tax Code: AJS", 2, "Adjustments:", seq2++ });
            dtTaxSummary.Rows.Add(new object[] { "AJS-CG", this.myGSTRate, string.Format("Output Tax {0}% - Adjustment: Capital Goods", myGSTRateDisplay), "AJS", false, true, "3. Adjustment: Capital Goods, Govt. Tax Code: AJS", 2, "Adjustments:", seq2++ });
            dtTaxSummary.Rows.Add(new object[] { "AJS-A", this.myGSTRate, string.Format("Output Tax {0}% - Adjustment: Annual", myGSTRateDisplay), "AJS", false, true, "4. Adjustment: Annual, Govt. Tax Code: AJS", 2, "Adjustments:", seq2++ });
            dtTaxSummary.Rows.Add(new object[] { "AJS-O", this.myGSTRate, string.Format("Output Tax {0}% - Adjustment: Others", myGSTRateDisplay), "AJS", false, true, "5. Adjustment: Others, Govt. Tax Code: AJS", 2, "Adjustments:", seq2++ });

            // The key is set only after the fixed rows are added, and Rows.Find below needs it.
            // From here on, adding a row with a TaxType already in the table throws a constraint
            // exception.
            dtTaxSummary.PrimaryKey = new DataColumn[] { dtTaxSummary.Columns["TaxType"] };
            // Rows are taken where the IsZeroRate text equals 'F' and are sorted by IRASTaxCode,
            // then TaxType. This sort order decides the Seq values the new rows receive.
            foreach (DataRow dr in dtSupplyTaxType.Select("IsZeroRate = 'F'", "IRASTaxCode, TaxType")) {
                // A tax type whose TaxType matches a fixed line, or a row added earlier in this
                // loop, is skipped. This keeps each key unique.
                if (dtTaxSummary.Rows.Find(dr["TaxType"]) == null) {
                    int groupID = 0, sequence = 0;
                    string groupID_Name = string.Empty;
                    // A case-insensitive compare sends any code other than AJS to group 1 and AJS,
                    // in any case, to group 2.
                    if (string.Compare(dr["IRASTaxCode"].ToString(), "AJS", true) != 0) {
                        groupID = 1;
                        groupID_Name = "STANDARD RATE";
                        sequence = seq++;
                    } else {
                        groupID = 2;
                        groupID_Name = "Adjustments:";
                        sequence = seq2++;
                    }
                    // Configured rows copy the source's rate, description, code and zero-rate
                    // flag, and are marked as non-system rows.
                    DataRow drNew = dtTaxSummary.NewRow();
                    drNew["TaxType"] = dr["TaxType"].ToString();
                    drNew["TaxRate"] = CYDETOR.Data.Convert.ToDecimal(dr["TaxRate"]);
                    drNew["Description"] = dr["Description"].ToString();
                    drNew["IRASTaxCode"] = dr["IRASTaxCode"].ToString();
                    drNew["IsZeroRate"] = CYDETOR.Data.Convert.TextToBoolean(dr["IsZeroRate"]);
                    drNew["IsSystemType"] = false;
                    // The displayed number is Seq plus one. After the seven fixed supply lines seq
                    // is 7, so the first configured group 1 row gets Seq 7 and text starting "8.
                    // ". The first configured AJS row gets Seq 5 and starts "6. ".
                    drNew["SummaryDesc"] = string.Format("{0}. {1}, Govt. Tax Code: {2}", sequence + 1, dr["Description"].ToString(), dr["IRASTaxCode"].ToString());
                    drNew["GroupID"] = groupID;
                    drNew["GroupIDName"] = groupID_Name;
                    drNew["Seq"] = sequence;
                    dtTaxSummary.Rows.Add(drNew);
                }
            }

            // The returned table belongs to no data set yet, so a caller can add it to one.
            return dtTaxSummary;
        }

        /// <summary>
        /// Builds the input-tax summary the same way as the supply table, with fifteen fixed
        /// purchase lines and five AJP adjustment lines. Non-zero-rate purchase tax types are
        /// appended, and one extra rule updates an existing row whose source code is TX-FRS.
        /// </summary>
        protected DataTable CreatePurchaseTaxSummaryTable() {
            int seq = 0, seq2 = 0;
            DataTable dtTaxSummary = new DataTable("PurchaseTaxSummary");
            dtTaxSummary.Columns.Add("TaxType", typeof(string));
            dtTaxSummary.Columns.Add("TaxRate", typeof(decimal));
            dtTaxSummary.Columns.Add("Description", typeof(string));
            dtTaxSummary.Columns.Add("IRASTaxCode", typeof(string));
            dtTaxSummary.Columns.Add("IsZeroRate", typeof(bool));
            dtTaxSummary.Columns.Add("IsSystemType", typeof(bool));
            dtTaxSummary.Columns.Add("SummaryDesc", typeof(string));
            dtTaxSummary.Columns.Add("GroupID", typeof(int));
            dtTaxSummary.Columns.Add("GroupIDName", typeof(string));
            dtTaxSummary.Columns.Add("Seq", typeof(int));

            //Purchase lines
            dtTaxSummary.Rows.Add(new object[] { "TX-S", this.myGSTRate, string.Format("Input Tax {0}% – To Make Taxable Supplies (standard rated)", myGSTRateDisplay), "TX", false, true, "1. Purchase - to make standard rated supply, Govt. Tax Code: TX", 1, "STANDARD RATE", seq++ });
            dtTaxSummary.Rows.Add(new object[] { "TX-Z", this.myGSTRate, string.Format("Input Tax {0}% – To Make Taxable Supplies (zero rated)", myGSTRateDisplay), "TX", false, true, "2. Purchase - to make zero rate supply, Govt. Tax Code: TX", 1, "STANDARD RATE", seq++ });
            dtTaxSummary.Rows.Add(new object[] { "TX-I", this.myGSTRate, string.Format("Input Tax {0}% – Imported Services.", myGSTRateDisplay), "TX", false, true, "3. Purchase - imported services, Govt. Tax Code: TX", 1, "STANDARD RATE", seq++ });
            dtTaxSummary.Rows.Add(new object[] { "TX-CG", this.myGSTRate, string.Format("Input Tax {0}% – Capital Goods Acquired To Make Taxable Supplies", myGSTRateDisplay), "TX-CG", false, true, "4. Purchase – capital goods acquired to make taxable supply, Govt. Tax Code: TX-CG", 1, "STANDARD RATE", seq++ });
            dtTaxSummary.Rows.Add(new object[] { "TX-FRS", this.myGSTRate, string.Format("Input Tax {0}% - Purchase under Flat Rate Scheme", myGSTRate), "TX-FRS", false, true, "5. Purchase – purchase under flat rate scheme, Govt. Tax Code: TX-FRS", 1, "STANDARD RATE", seq++ });
            dtTaxSummary.Rows.Add(new object[] { "TX-ES", this.myGSTRate, string.Format("Input Tax {0}% - To make Non-Incidental Exempt Supplies", myGSTRateDisplay), "TX-ES", false, true, "6. Purchase - to make non-incidental exempt supply, Govt. Tax Code: TX-ES", 1, "STANDARD RATE", seq++ });
            dtTaxSummary.Rows.Add(new object[] { "TX-ES-CG", this.myGSTRate, string.Format("Input Tax {0}% - Capital Goods Acquired To make Non-Incidental Exempt Supplies", myGSTRateDisplay), "TX-ES", false, true, "7. Purchase - capital goods acquired to make non-incidental exempt supply, Govt. Tax Code: TX-ES", 1, "STANDARD RATE", seq++ });
            dtTaxSummary.Rows.Add(new object[] { "TX-IES", this.myGSTRate, string.Format("Input Tax {0}% - To make Incidental Exempt Supplies", myGSTRateDisplay), "TX-IES", false, true, "8. Purchase - to make incidental exempt supply, Govt. Tax Code: TX-IES", 1, "STANDARD RATE", seq++ });
            dtTaxSummary.Rows.Add(new object[] { "TX-IES-CG", this.myGSTRate, string.Format("Input Tax {0}% - Capital Goods Acquired To make Incidental Exempt Supplies", myGSTRateDisplay), "TX-IES", false, true, "9. Purchase - capital goods acquired to make incidental exempt supply, Govt. Tax Code: TX-IES", 1, "STANDARD RATE", seq++ });
            dtTaxSummary.Rows.Add(new object[] { "TX-RE", this.myGSTRate, string.Format("Input Tax {0}% - Residual Input Tax", myGSTRateDisplay), "TX-RE", false, true, "10. Purchase - residual input tax, Govt. Tax Code: TX-RE", 1, "STANDARD RATE", seq++ });
            dtTaxSummary.Rows.Add(new object[] { "TX-RE-CG", this.myGSTRate, string.Format("Input Tax {0}% - Residual Input Tax of Capital Goods", myGSTRateDisplay), "TX-RE", false, true, "11. Purchase - residual input tax of capital goods, Govt. Tax Code: TX-RE", 1, "STANDARD RATE", seq++ });
            dtTaxSummary.Rows.Add(new object[] { "IM", this.myGSTRate, string.Format("Input Tax {0}% – Import of Goods", myGSTRateDisplay), "IM", false, true, "12. Purchase - import of goods, Govt. Tax Code: IM", 1, "STANDARD RATE", seq++ });
            dtTaxSummary.Rows.Add(new object[] { "IM-CG", this.myGSTRate, string.Format("Input Tax {0}% – Import of Capital Goods", myGSTRateDisplay), "IM", false, true, "13. Purchase - import of capital goods, Govt. Tax Code: IM-CG", 1, "STANDARD RATE", seq++ });
            dtTaxSummary.Rows.Add(new object[] { "BL", this.myGSTRate, string.Format("Input Tax {0}% - Not Claimable", myGSTRateDisplay), "BL", false, true, "14. Purchase - input tax not claimable , Govt. Tax Code: BL", 1, "STANDARD RATE", seq++ });
            dtTaxSummary.Rows.Add(new object[] { "TX-NC", this.myGSTRate, string.Format("Input Tax {0}% - GST Incurred and choose not to claim the Input Tax", myGSTRateDisplay), "TX-NC", false, true, "15. Purchase – GST incurred and choose not to claim the input tax. Tax Code: TX-NC", 1, "STANDARD RATE", seq++ });

            //Adjustments lines
            dtTaxSummary.Rows.Add(new object[] { "AJP-ARBD", this.myGSTRate, string.Format("Input Tax {0}% - Adjustment: AR Bad Debt Relief", myGSTRateDisplay), "AJP", false, true, "1. Adjustment: AR Bad Debt Relief, Govt. Tax Code: AJP", 2, "Adjustments:", seq2++ });
            dtTaxSummary.Rows.Add(new object[] { "AJP-APBD", this.myGSTRate, string.Format("Input Tax {0}% - Adjustment: AP Bad Debt Recovery", myGSTRateDisplay), "AJP", false, true, "2. Adjustment: AP Bad Debt Recovery, Govt. Tax Code: AJP", 2, "Adjustments:", seq2++ });
            dtTaxSummary.Rows.Add(new object[] { "AJP-CG", this.myGSTRate, string.Format("Input Tax {0}% - Adjustment: Capital Goods", myGSTRateDisplay), "AJP", false, true, "3. Adjustment: Capital Goods, Govt. Tax Code: AJP", 2, "Adjustments:", seq2++ });
            dtTaxSummary.Rows.Add(new object[] { "AJP-A", this.myGSTRate, string.Format("Input Tax {0}% - Adjustment: Annual", myGSTRateDisplay), "AJP", false, true, "4. Adjustment: Annual , Govt. Tax Code: AJP", 2, "Adjustments:", seq2++ });
            dtTaxSummary.Rows.Add(new object[] { "AJP-O", this.myGSTRate, string.Format("Input Tax {0}% - Adjustment: Others", myGSTRateDisplay), "AJP", false, true, "5. Adjustment: Others, Govt. Tax Code: AJP", 2, "Adjustments:", seq2++ });
            
            // The key must be in place before the Find calls in the loop below.
            dtTaxSummary.PrimaryKey = new DataColumn[] { dtTaxSummary.Columns["TaxType"] };
            // Only rows whose IsZeroRate text is 'F' are taken, ordered by IRASTaxCode and then
            // TaxType, which sets the order of the appended Seq values.
            foreach (DataRow dr in dtPurchaseTaxType.Select("IsZeroRate = 'F'", "IRASTaxCode, TaxType")) {
                DataRow dw = dtTaxSummary.Rows.Find(dr["TaxType"]);
                if (dw == null) {
                    int groupID = 0, sequence = 0;
                    string groupID_Name = string.Empty;
                    // The test is case-insensitive, so only AJP codes go to the adjustments group;
                    // every other code, including TX-FRS, goes to group 1.
                    if (string.Compare(dr["IRASTaxCode"].ToString(), "AJP", true) != 0) {
                        groupID = 1;
                        groupID_Name = "STANDARD RATE";
                        sequence = seq++;
                    } else {
                        groupID = 2;
                        groupID_Name = "Adjustments:";
                        sequence = seq2++;
                    }
                    DataRow drNew = dtTaxSummary.NewRow();
                    drNew["TaxType"] = dr["TaxType"].ToString();
                    drNew["TaxRate"] = CYDETOR.Data.Convert.ToDecimal(dr["TaxRate"]);
                    drNew["Description"] = dr["Description"].ToString();
                    drNew["IRASTaxCode"] = dr["IRASTaxCode"].ToString();
                    drNew["IsZeroRate"] = CYDETOR.Data.Convert.TextToBoolean(dr["IsZeroRate"]);
                    drNew["IsSystemType"] = false;
                    // For example, the first configured non-AJP row gets Seq 15 and text "16. "
                    // followed by its description and ", Govt. Tax Code: " and its code.
                    drNew["SummaryDesc"] = string.Format("{0}. {1}, Govt. Tax Code: {2}", sequence + 1, dr["Description"].ToString(), dr["IRASTaxCode"].ToString());
                    drNew["GroupID"] = groupID;
                    drNew["GroupIDName"] = groupID_Name;
                    drNew["Seq"] = sequence;
                    dtTaxSummary.Rows.Add(drNew);
                } else if (string.Compare(dr["IRASTaxCode"].ToString(), "TX-FRS", true) == 0) {
                    dw["TaxRate"] = CYDETOR.Data.Convert.ToDecimal(dr["TaxRate"]);
                    dw["Description"] = dr["Description"].ToString();
                }
            }

            return dtTaxSummary;
        }

        /// <summary>
        /// Builds the zero-rate summary. Group 1 holds fixed and configured supply lines, and group
        /// 2 holds fixed and configured purchase lines. Unlike the other two tables, its
        /// SummaryDesc text carries no leading number.
        /// </summary>
        protected DataTable CreateAddInfoTaxSummaryTable() {
            int seq = 0, seq2 = 0;
            DataTable dtTaxSummary = new DataTable("AddInfoTaxSummary");
            dtTaxSummary.Columns.Add("TaxType", typeof(string));
            dtTaxSummary.Columns.Add("TaxRate", typeof(decimal));
            dtTaxSummary.Columns.Add("Description", typeof(string));
            dtTaxSummary.Columns.Add("IRASTaxCode", typeof(string));
            dtTaxSummary.Columns.Add("IsZeroRate", typeof(bool));
            dtTaxSummary.Columns.Add("IsSystemType", typeof(bool));
            dtTaxSummary.Columns.Add("SummaryDesc", typeof(string));
            dtTaxSummary.Columns.Add("GroupID", typeof(int));
            dtTaxSummary.Columns.Add("GroupIDName", typeof(string));
            dtTaxSummary.Columns.Add("Seq", typeof(int));

            //Supply lines
            dtTaxSummary.Rows.Add(new object[] { "ZRL", 0, string.Format("Output Tax 0% - Zero Rated Supplies"), "ZRL", true, true, "Supply - zero rated supplies, Govt. Tax Code: ZRL", 1, "Supply", seq++ });
            dtTaxSummary.Rows.Add(new object[] { "ZDA", 0, string.Format("Output Tax 0% - Zero Rated Supplies to Designated Area"), "ZDA", true, true, "Supply - zero rated supplies to designated area, Govt. Tax Code: ZDA", 1, "Supply", seq++ });
            dtTaxSummary.Rows.Add(new object[] { "ZDA-CG", 0, string.Format("Output Tax 0% - Zero Rated Supplies of Capital goods to Designated Area"), "ZDA", true, true, "Supply - zero rated supplies of capital goods to designated area, Govt. Tax Code: ZDA", 1, "Supply", seq++ });
            dtTaxSummary.Rows.Add(new object[] { "ZRE", 0, string.Format("Output Tax 0% - Zero Rated Supplies (Exports)"), "ZRE", true, true, "Supply - zero rated supplies (Exports), Govt. Tax Code: ZRE", 1, "Supply", seq++ });
            dtTaxSummary.Rows.Add(new object[] { "ZRE-CG", 0, string.Format("Output Tax 0% - Zero Rated Supplies Of Capital Goods (Exports)"), "ZRE", true, true, "Supply - zero rated supplies of capital goods (Exports), Govt. Tax Code: ZRE", 1, "Supply", seq++ });
            dtTaxSummary.Rows.Add(new object[] { "OS", 0, string.Format("Output Tax 0% - Out Of Scope Supplies"), "OS", true, true, "Supply – out of scope supplies, Govt. Tax Code: OS", 1, "Supply", seq++ });
            dtTaxSummary.Rows.Add(new object[] { "OS-TXM", 0, string.Format("Output Tax 0% - Out of Scope Supplies Of Oversea which are taxable in Malaysia"), "OS-TXM", true, true, "Supply – out of scope supplies which are taxable in Malaysia, Govt. Tax Code: OS-TXM", 1, "Supply", seq++ });
            dtTaxSummary.Rows.Add(new object[] { "OS-TXM-CG", 0, string.Format("Output Tax 0% - Out Of Scope Supplies Of Capital Goods"), "OS-TXM", true, true, "Supply – out of scope supplies of capital goods, Govt. Tax Code: OS-TXM", 1, "Supply", seq++ });
            dtTaxSummary.Rows.Add(new object[] { "ES", 0, string.Format("Output Tax 0% - Exempt Supplies"), "ES", true, true, "Supply – exempt supplies, Govt. Tax Code: ES", 1, "Supply", seq++ });
            dtTaxSummary.Rows.Add(new object[] { "ES-CG", 0, string.Format("Output Tax 0% - Exempt Supplies Of Capital Goods"), "ES", true, true, "Supply – exempt supplies of capital goods, Govt. Tax Code: ES", 1, "Supply", seq++ });
            dtTaxSummary.Rows.Add(new object[] { "ES-GU", 0, string.Format("Output Tax 0% - Exempt Supplies Of Land For General Use"), "ES", true, true, "Supply – exempt supplies of land for general use, Govt. Tax Code: ES", 1, "Supply", seq++ });
            dtTaxSummary.Rows.Add(new object[] { "IES", 0, string.Format("Output Tax 0% - Incidental Exempt Supplies"), "IES", true, true, "Supply – incidental exempt supplies, Govt. Tax Code: IES", 1, "Supply", seq++ });
            dtTaxSummary.Rows.Add(new object[] { "RS", 0, string.Format("Output Tax 0% - Relief Supplies"), "RS", true, true, "Supply – GST relief, Govt. Tax Code: RS", 1, "Supply", seq++ });
            dtTaxSummary.Rows.Add(new object[] { "RS-CG", 0, string.Format("Output Tax 0% - Relief Supplies Of Capital Goods"), "RS", true, true, "Supply – GST relief of capital goods, Govt. Tax Code: RS", 1, "Supply", seq++ });
            dtTaxSummary.Rows.Add(new object[] { "GS", 0, string.Format("Output Tax 0% - Disregarded Supplies"), "GS", true, true, "Supply – disregarded supplies, Govt. Tax Code: GS", 1, "Supply", seq++ });
            dtTaxSummary.Rows.Add(new object[] { "GS-CG", 0, string.Format("Output Tax 0% - Disregarded Supplies Of Capital Goods"), "GS", true, true, "Supply – disregarded supplies of capital goods, Govt. Tax Code: GS", 1, "Supply", seq++ });
            dtTaxSummary.Rows.Add(new object[] { "NTX", 0, string.Format("Output Tax 0% - Supplies with no tax chargeable"), "NTX", true, true, "Supply – supplies with no tax chargeable, Govt. Tax Code: NTX", 1, "Supply", seq++ });
            dtTaxSummary.Rows.Add(new object[] { "NTX-CG", 0, string.Format("Output Tax 0% - Supplies with no tax chargeable Of Capital Goods"), "NTX", true, true, "Supply – supplies with no tax chargeable of capital goods, Govt. Tax Code: NTX", 1, "Supply", seq++ });
            dtTaxSummary.Rows.Add(new object[] { "NS", 0, string.Format("Output Tax 0% - Non-supply"), "NS", true, true, "Supply – non-supply, Govt. Tax Code: NS", 1, "Supply", seq++ });
            
            //Purchase Lines
            dtTaxSummary.Rows.Add(new object[] { "IS-ATS", 0, string.Format("Input Tax 0% - Imports Under Special Scheme (ATS)"), "IS", true, true, "Purchase - import of goods under special scheme (ATS), Govt. Tax Code: IS", 2, "Purchase", seq2++ });
            dtTaxSummary.Rows.Add(new object[] { "NR", 0, string.Format("Input Tax 0% - Non-GST supplier"), "NR", true, true, "Purchase - from non-GST supplier, Govt. Tax Code: NR", 2, "Purchase", seq2++ });
            dtTaxSummary.Rows.Add(new object[] { "ZP", 0, string.Format("Input Tax 0% - Purchase subject to GST other than standard rate"), "ZP", true, true, "Purchase - subject to GST other than standard rate, Govt. Tax Code: ZP", 2, "Purchase", seq2++ });
            dtTaxSummary.Rows.Add(new object[] { "OP", 0, string.Format("Input Tax 0% - Out of Scope"), "OP", true, true, "Purchase - out-of-scope, Govt. Tax Code: OP", 2, "Purchase", seq2++ });

            // The key on TaxType covers both groups, so one lookup checks supply and purchase rows
            // together.
            dtTaxSummary.PrimaryKey = new DataColumn[] { dtTaxSummary.Columns["TaxType"] };
            // Zero-rate supply tax types have IsZeroRate text 'T'. Each missing one is appended to
            // group 1 with the next seq, starting at 19.
            foreach (DataRow dr in dtSupplyTaxType.Select("IsZeroRate = 'T'", "IRASTaxCode, TaxType")) {
                if (dtTaxSummary.Rows.Find(dr["TaxType"]) == null) {
                    DataRow drNew = dtTaxSummary.NewRow();
                    drNew["TaxType"] = dr["TaxType"].ToString();
                    drNew["TaxRate"] = CYDETOR.Data.Convert.ToDecimal(dr["TaxRate"]);
                    drNew["Description"] = dr["Description"].ToString();
                    drNew["IRASTaxCode"] = dr["IRASTaxCode"].ToString();
                    drNew["IsZeroRate"] = CYDETOR.Data.Convert.TextToBoolean(dr["IsZeroRate"]);
                    drNew["IsSystemType"] = false;
                    // No sequence prefix is written here; the text is only the description and the
                    // code.
                    drNew["SummaryDesc"] = string.Format("{0}, Govt. Tax Code: {1}", dr["Description"].ToString(), dr["IRASTaxCode"].ToString());
                    drNew["GroupID"] = 1;
                    drNew["GroupIDName"] = "Supply";
                    drNew["Seq"] = seq++;
                    dtTaxSummary.Rows.Add(drNew);
                }
            }

            // Purchase tax types come after the supply loop. Any TaxType already present,
            // including one just added from the supply types, is skipped rather than duplicated.
            foreach (DataRow dr in dtPurchaseTaxType.Select("IsZeroRate = 'T'", "IRASTaxCode, TaxType")) {
                if (dtTaxSummary.Rows.Find(dr["TaxType"]) == null) {
                    DataRow drNew = dtTaxSummary.NewRow();
                    drNew["TaxType"] = dr["TaxType"].ToString();
                    drNew["TaxRate"] = CYDETOR.Data.Convert.ToDecimal(dr["TaxRate"]);
                    drNew["Description"] = dr["Description"].ToString();
                    drNew["IRASTaxCode"] = dr["IRASTaxCode"].ToString();
                    drNew["IsZeroRate"] = CYDETOR.Data.Convert.TextToBoolean(dr["IsZeroRate"]);
                    drNew["IsSystemType"] = false;
                    drNew["SummaryDesc"] = string.Format("{0}, Govt. Tax Code: {1}", dr["Description"].ToString(), dr["IRASTaxCode"].ToString());
                    drNew["GroupID"] = 2;
                    drNew["GroupIDName"] = "Purchase";
                    drNew["Seq"] = seq2++;
                    dtTaxSummary.Rows.Add(drNew);
                }
            }
            // Supply rows come before purchase rows, and within each source the rows follow the
            // Select sort.
            return dtTaxSummary;
        }

        /// <summary>
        /// Get the saved/submitted record for editing after user has save it.
        /// </summary>
        /// <param name="gstKey"> The GSTKey</param>
        /// <returns>The GST Processor Entity for saving to database.</returns>
        public GSTProcessorEntity EditGSTProcessor(long gstKey) {
            // An empty result means no record exists for gstKey. The method then throws an
            // AppException with the localized CannotFindGSTProcessor message instead of returning
            // an empty entity.
            DataTable dtGST = LoadGSTProcessorData(gstKey);
            if (dtGST.Rows.Count == 0) {
                throw new AppException(Localizer.GetString(GSTProcessorString.CannotFindGSTProcessor));
            }
            else {
                // The entity gets this command, the loaded table and the Edit action, which is the
                // only difference from ViewGSTProcessor.
                return new GSTProcessorEntity(this, dtGST, CYDETOR.TelroNex.Invoicing.Action.Edit);
            }
        }

        /// <summary>
        /// Get the saved/submitted record for viewing after user has save it.
        /// </summary>
        /// <param name="gstKey"> The GSTKey</param>
        /// <returns>The GST Processor Entity for for displaying result.</returns>
        public GSTProcessorEntity ViewGSTProcessor(long gstKey) {
            // This uses the same lookup and empty-result rule as EditGSTProcessor.
            DataTable dtGST = LoadGSTProcessorData(gstKey);
            if (dtGST.Rows.Count == 0) {
                throw new AppException(Localizer.GetString(GSTProcessorString.CannotFindGSTProcessor));
            }
            else {
                // The View action is passed here, where the edit path passes Edit.
                return new GSTProcessorEntity(this, dtGST, CYDETOR.TelroNex.Invoicing.Action.View);
            }
        }

        /// <summary>
        /// Get the instant update information. User can use this function to Process GST on the fly.
        /// This function will process the GST and return DataRow that can be easily display on according controls.
        /// </summary>
        /// <param name="fromDate">Tax Start Date</param>
        /// <param name="toDate">Tax End Date</param>
        /// <returns>The GST Processor Entity for for displaying result.</returns>
        public GSTProcessorEntity ViewGSTInstantInfo(DateTime fromDate, DateTime toDate) {
            // The table is loaded with key -1. Only when it comes back empty does the method
            // compute a report. Otherwise it wraps the returned rows unchanged, and fromDate and
            // toDate are not used.
            DataTable dtGST = LoadGSTProcessorData(-1L);
            DataRow drLatestGSTProcessorInfo = this.LoadLatestGSTProcessorData();

            if (dtGST.Rows.Count == 0) {
                //Prepare Information
                string productVersion = this.GetProductVersion();
                string gafVersion = this.GetGAFVersion();
                // The GST version is picked from toDate, the end of the range.
                int gstVersion = GSTProcessorInfo.GetGSTVersion(toDate);
                bool isPartialExemption = false;

                // When this returns a data set, the period is treated as partial exemption. The de
                // minimis data set is fetched only when it returns null.
                DataSet ds2 = AddGSTPartialExemption(fromDate, toDate, -1, true);
                DataSet dsDeMinimis = null;
                if (ds2 == null) {
                    dsDeMinimis = GetGSTPartialExemptionDeMinimis(fromDate, toDate, false);
                }
                DataSet ds = new DataSet();
                // The DataSet assigned on the previous line is replaced at once by the loaded
                // report data set.
                ds = LoadGSTReportDataSet(fromDate, toDate);
                // These steps run in this order on the same ds, before any exemption tables are
                // added.
                FillInIVInfoInCNDNList(ds, fromDate, toDate);
                GenerateGAFFile(ds, fromDate, toDate);
                AddTaxablePeriodColForSupplyPurchaseLines(ds, fromDate, toDate);

                if (ds2 != null) {
                    isPartialExemption = true;

                    // Each table is added as a Copy because a DataTable can belong to only one
                    // DataSet, and adding ds2's own table would throw. The Contains guard also
                    // skips a name that ds already holds.
                    if (ds2.Tables.Contains("GSTPartialExemptionPeriod") && !ds.Tables.Contains("GSTPartialExemptionPeriod")) {
                        ds.Tables.Add(ds2.Tables["GSTPartialExemptionPeriod"].Copy());
                    }

                    if (ds2.Tables.Contains("GSTPartialExemptionAnnual") && !ds.Tables.Contains("GSTPartialExemptionAnnual")) {
                        ds.Tables.Add(ds2.Tables["GSTPartialExemptionAnnual"].Copy());
                    }
                }
                else {
                    // The de minimis table is added only when there is no partial exemption data
                    // set, the de minimis set was returned, and ds lacks a table of that name.
                    if (dsDeMinimis != null && dsDeMinimis.Tables.Contains("GSTPartialExemptionDeminimis") && !ds.Tables.Contains("GSTPartialExemptionDeminimis")) {
                        ds.Tables.Add(dsDeMinimis.Tables["GSTPartialExemptionDeminimis"].Copy());
                    }
                }
                // The tax types, company info and summary are added last, so ds already holds any
                // exemption tables.
                AddOtherTablesInTaxReportDataSetAndMergeTaxCode(ds, fromDate, toDate);

                // A fresh row is filled for the range. It has zero duration, is not submitted, and
                // the flags are stored in the boolean text form produced by ToBooleanText.
                DataRow dr = dtGST.NewRow();
                dr["FromDate"] = fromDate;
                dr["ToDate"] = toDate;
                dr["Duration"] = 0;
                dr["Submitted"] = CYDETOR.Data.Convert.ToBooleanText(false);
                // The whole report data set, including every table added above, is serialized into
                // the TaxDataReport field. The Compressed flag is set to true beside it.
                dr["TaxDataReport"] = this.SerializeTaxDataReportViaTempFile(ds);
                dr["CarryForwardRefundGST"] = CYDETOR.Data.Convert.ToBooleanText(false);
                dr["Compressed"] = CYDETOR.Data.Convert.ToBooleanText(true);
                dr["IsPartialExemption"] = CYDETOR.Data.Convert.ToBooleanText(isPartialExemption);
                // Authorizer and identity fields are copied from the latest processor record when
                // one exists. Otherwise they are left unset.
                if (drLatestGSTProcessorInfo != null) {
                    dr["AuthorizerName"] = drLatestGSTProcessorInfo["AuthorizerName"];
                    dr["NewICNo"] = drLatestGSTProcessorInfo["NewICNo"];
                    dr["OldICNo"] = drLatestGSTProcessorInfo["OldICNo"];
                    dr["PassportNo"] = drLatestGSTProcessorInfo["PassportNo"];
                    dr["Nationality"] = drLatestGSTProcessorInfo["Nationality"];
                }
                dr["ProductVersion"] = productVersion;
                dr["GAFVersion"] = gafVersion;
                dr["GSTVersion"] = gstVersion;
                dtGST.Rows.Add(dr);
            }

            // Both branches return a View entity over dtGST, which here holds either the computed
            // row or the rows already returned for key -1.
            return new GSTProcessorEntity(this, dtGST, CYDETOR.TelroNex.Invoicing.Action.View);
        }
    }
}
