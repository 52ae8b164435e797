/*
 * Moves settings held in myRegistryTable, whose rows are found by numeric ID and read through
 * their Value column, into new-style tables: six footer rows, a set of GST tax types and the
 * default document-number formats. Each table step fills a DataTable through a SqlDataAdapter on
 * myConn and adds or changes rows in memory. It then writes them back in one Update, after
 * creating a SqlCommandBuilder so the adapter has generated commands. LoadOldGSTAccount sets the
 * two GST account fields that the tax-type builders read, and UpgradeGST sets myHasGST only when
 * every step inside it succeeds. The price category, area and sales agent helpers each keep a
 * cached table that their Load method must fill before the matching AddTo method looks up codes
 * and saves new ones at once.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.Utils;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Manufacturing;
using CYDETOR.TelroNex.GL;

using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.DataUpgrade
{
    public partial class UpgraderSQL : Upgrader
    {
        /// <summary>
        /// Appends six FOOTER rows, three sales and three purchase, in a fixed order, and fills
        /// each one from its own registry IDs with fixed defaults. The rows reach the database
        /// together in the single Update at the end. Existing rows loaded by Fill stay Unchanged
        /// and are not written back.
        /// </summary>
        private void UpgradeFooter()
        {
            // The SELECT brings in the FOOTER column schema that every row["..."] assignment below
            // depends on; assigning a name that is not a column of FOOTER throws
            // ArgumentException.
            SqlCommand cmd = new SqlCommand("SELECT * FROM FOOTER", myConn);
            DataTable table = new DataTable();
            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            adapter.Fill(table);
            // totalProgression matches the six ShowUpgradeProgress calls, one per footer, so
            // progressionNumber runs from 1 to 6.
            int progressionNumber = 1;
            int totalProgression = 6;

            DataRow row;
            DataRow oldRow;

            // The step is marked completed only after the final Update; an exception before that
            // leaves it in the upgrading state.
            SetProgressionAction(UpgradeFooterName, ActionUpgrading);
            ShowUpgradeProgress(totalProgression, progressionNumber++, UpgradeFooterName);
            // Adding the row right away puts it in the Added state, so the assignments below all
            // go into one INSERT; any column that is never assigned stays DBNull in that insert.
            row = table.NewRow();
            table.Rows.Add(row);
            row["FooterName"] = "Sales Footer 1";

            // Every footer uses the same ID layout from its own base. Here AddToNetTotal is 2368,
            // ParamVisible 2369, ParamDecimal 2370, ParamDefaultValue 2371, ParamCaption 2372,
            // Formula 2373 and PostToGL 2375. The other footers use the bases 2336, 2352, 2416,
            // 2384 and 2400 with the same offsets. Caption, AccNo and Enable come from separate
            // IDs.
            oldRow = myRegistryTable.Rows.Find(2180);
            if (oldRow != null)
            {
                // With no registry row there is no fallback, so Caption stays DBNull.
                row["Caption"] = oldRow["Value"];
            }

            oldRow = myRegistryTable.Rows.Find(2368);
            if (oldRow != null)
            {
                // The old text is passed through TextToBoolean and back through BooleanToText, so
                // it is stored in the same text form as the default of true in the else branch.
                row["AddToNetTotal"] = Convert.BooleanToText(Convert.TextToBoolean(oldRow["Value"]));
            }
            else
            {
                row["AddToNetTotal"] = Convert.BooleanToText(true);
            }
            // The analysis flag copies whatever AddToNetTotal ended up with, including the
            // default, so the two always match on a new footer.
            row["AddToAnalysisNetTotal"] = row["AddToNetTotal"];

            oldRow = myRegistryTable.Rows.Find(2373);
            if (oldRow != null)
            {
                // Formula has no default; a missing registry row leaves it DBNull.
                row["Formula"] = oldRow["Value"];
            }

            oldRow = myRegistryTable.Rows.Find(2375);
            if (oldRow != null)
            {
                row["PostToGL"] = Convert.BooleanToText(Convert.TextToBoolean(oldRow["Value"]));
            }
            else
            {
                row["PostToGL"] = Convert.BooleanToText(true);
            }

            // The account is copied only when the old value has text. An empty value, or a DBNull
            // whose ToString is empty, leaves AccNo as DBNull rather than an empty string.
            oldRow = myRegistryTable.Rows.Find(296);
            if (oldRow != null)
            {
                if (oldRow["Value"].ToString().Length > 0)
                {
                    row["AccNo"] = oldRow["Value"];
                }
            }

            oldRow = myRegistryTable.Rows.Find(2213);
            if (oldRow != null)
            {
                // Enable defaults to false, unlike AddToNetTotal and PostToGL, so a footer with no
                // Enable setting comes out disabled.
                row["Enable"] = Convert.BooleanToText(Convert.TextToBoolean(oldRow["Value"]));
            }
            else
            {
                row["Enable"] = Convert.BooleanToText(false);
            }

            oldRow = myRegistryTable.Rows.Find(2372);
            if (oldRow != null)
            {
                row["ParamCaption"] = oldRow["Value"];
            }
            else
            {
                // When no caption is stored, the parameter caption falls back to "%".
                row["ParamCaption"] = "%";
            }

            oldRow = myRegistryTable.Rows.Find(2369);
            if (oldRow != null)
            {
                row["ParamVisible"] = Convert.BooleanToText(Convert.TextToBoolean(oldRow["Value"]));
            }
            else
            {
                row["ParamVisible"] = Convert.BooleanToText(true);
            }

            oldRow = myRegistryTable.Rows.Find(2370);
            if (oldRow != null)
            {
                // ParamDecimal defaults to 2 places when the registry has no entry.
                row["ParamDecimal"] = Convert.ToInt16(oldRow["Value"]);
            }
            else
            {
                row["ParamDecimal"] = 2;
            }

            oldRow = myRegistryTable.Rows.Find(2371);
            if (oldRow != null)
            {
                // ParamDefaultValue is set only when a registry row exists; otherwise it stays
                // DBNull.
                row["ParamDefaultValue"] = Convert.ToDecimal(oldRow["Value"]);
            }

            // ParamFromPercent has no registry source and is false on all six footers.
            row["ParamFromPercent"] = Convert.BooleanToText(false);

            row.EndEdit();

            ShowUpgradeProgress(totalProgression, progressionNumber++, UpgradeFooterName);
            row = table.NewRow();
            table.Rows.Add(row);
            // This footer follows the same steps with base 2336 and its own Caption (2176), AccNo
            // (288) and Enable (2208) IDs.
            row["FooterName"] = "Sales Footer 2";

            oldRow = myRegistryTable.Rows.Find(2176);
            if (oldRow != null)
            {
                row["Caption"] = oldRow["Value"];
            }

            oldRow = myRegistryTable.Rows.Find(2336);
            if (oldRow != null)
            {
                row["AddToNetTotal"] = Convert.BooleanToText(Convert.TextToBoolean(oldRow["Value"]));
            }
            else
            {
                row["AddToNetTotal"] = Convert.BooleanToText(true);
            }
            row["AddToAnalysisNetTotal"] = row["AddToNetTotal"];

            oldRow = myRegistryTable.Rows.Find(2341);
            if (oldRow != null)
            {
                row["Formula"] = oldRow["Value"];
            }

            oldRow = myRegistryTable.Rows.Find(2343);
            if (oldRow != null)
            {
                row["PostToGL"] = Convert.BooleanToText(Convert.TextToBoolean(oldRow["Value"]));
            }
            else
            {
                row["PostToGL"] = Convert.BooleanToText(true);
            }

            // The AccNo ID numbers do not run in footer order: 296, 288 and 300 for the sales
            // footers, then 360, 292 and 301 for the purchase footers.
            oldRow = myRegistryTable.Rows.Find(288);
            if (oldRow != null)
            {
                if (oldRow["Value"].ToString().Length > 0)
                {
                    row["AccNo"] = oldRow["Value"];
                }
            }

            oldRow = myRegistryTable.Rows.Find(2208);
            if (oldRow != null)
            {
                row["Enable"] = Convert.BooleanToText(Convert.TextToBoolean(oldRow["Value"]));
            }
            else
            {
                row["Enable"] = Convert.BooleanToText(false);
            }

            oldRow = myRegistryTable.Rows.Find(2340);
            if (oldRow != null)
            {
                row["ParamCaption"] = oldRow["Value"];
            }
            else
            {
                row["ParamCaption"] = "%";
            }

            oldRow = myRegistryTable.Rows.Find(2337);
            if (oldRow != null)
            {
                row["ParamVisible"] = Convert.BooleanToText(Convert.TextToBoolean(oldRow["Value"]));
            }
            else
            {
                row["ParamVisible"] = Convert.BooleanToText(true);
            }

            oldRow = myRegistryTable.Rows.Find(2338);
            if (oldRow != null)
            {
                row["ParamDecimal"] = Convert.ToInt16(oldRow["Value"]);
            }
            else
            {
                row["ParamDecimal"] = 2;
            }

            oldRow = myRegistryTable.Rows.Find(2339);
            if (oldRow != null)
            {
                row["ParamDefaultValue"] = Convert.ToDecimal(oldRow["Value"]);
            }

            row["ParamFromPercent"] = Convert.BooleanToText(false);

            row.EndEdit();

            ShowUpgradeProgress(totalProgression, progressionNumber++, UpgradeFooterName);
            row = table.NewRow();
            table.Rows.Add(row);
            // This footer uses base 2352, with Caption 2177, AccNo 300 and Enable 2209.
            row["FooterName"] = "Sales Footer 3";

            oldRow = myRegistryTable.Rows.Find(2177);
            if (oldRow != null)
            {
                row["Caption"] = oldRow["Value"];
            }

            oldRow = myRegistryTable.Rows.Find(2352);
            if (oldRow != null)
            {
                row["AddToNetTotal"] = Convert.BooleanToText(Convert.TextToBoolean(oldRow["Value"]));
            }
            else
            {
                row["AddToNetTotal"] = Convert.BooleanToText(true);
            }
            row["AddToAnalysisNetTotal"] = row["AddToNetTotal"];

            oldRow = myRegistryTable.Rows.Find(2357);
            if (oldRow != null)
            {
                row["Formula"] = oldRow["Value"];
            }

            oldRow = myRegistryTable.Rows.Find(2359);
            if (oldRow != null)
            {
                row["PostToGL"] = Convert.BooleanToText(Convert.TextToBoolean(oldRow["Value"]));
            }
            else
            {
                row["PostToGL"] = Convert.BooleanToText(true);
            }

            oldRow = myRegistryTable.Rows.Find(300);
            if (oldRow != null)
            {
                if (oldRow["Value"].ToString().Length > 0)
                {
                    row["AccNo"] = oldRow["Value"];
                }
            }

            oldRow = myRegistryTable.Rows.Find(2209);
            if (oldRow != null)
            {
                row["Enable"] = Convert.BooleanToText(Convert.TextToBoolean(oldRow["Value"]));
            }
            else
            {
                row["Enable"] = Convert.BooleanToText(false);
            }

            oldRow = myRegistryTable.Rows.Find(2356);
            if (oldRow != null)
            {
                row["ParamCaption"] = oldRow["Value"];
            }
            else
            {
                row["ParamCaption"] = "%";
            }

            oldRow = myRegistryTable.Rows.Find(2353);
            if (oldRow != null)
            {
                row["ParamVisible"] = Convert.BooleanToText(Convert.TextToBoolean(oldRow["Value"]));
            }
            else
            {
                row["ParamVisible"] = Convert.BooleanToText(true);
            }

            oldRow = myRegistryTable.Rows.Find(2354);
            if (oldRow != null)
            {
                row["ParamDecimal"] = Convert.ToInt16(oldRow["Value"]);
            }
            else
            {
                row["ParamDecimal"] = 2;
            }

            oldRow = myRegistryTable.Rows.Find(2355);
            if (oldRow != null)
            {
                row["ParamDefaultValue"] = Convert.ToDecimal(oldRow["Value"]);
            }

            row["ParamFromPercent"] = Convert.BooleanToText(false);
            row.EndEdit();

            ShowUpgradeProgress(totalProgression, progressionNumber++, UpgradeFooterName);
            row = table.NewRow();
            table.Rows.Add(row);
            // Purchase footers get the same defaults as sales footers; this one uses base 2416,
            // with Caption 2181, AccNo 360 and Enable 2214.
            row["FooterName"] = "Purchase Footer 1";

            oldRow = myRegistryTable.Rows.Find(2181);
            if (oldRow != null)
            {
                row["Caption"] = oldRow["Value"];
            }

            oldRow = myRegistryTable.Rows.Find(2416);
            if (oldRow != null)
            {
                row["AddToNetTotal"] = Convert.BooleanToText(Convert.TextToBoolean(oldRow["Value"]));
            }
            else
            {
                row["AddToNetTotal"] = Convert.BooleanToText(true);
            }
            row["AddToAnalysisNetTotal"] = row["AddToNetTotal"];

            oldRow = myRegistryTable.Rows.Find(2421);
            if (oldRow != null)
            {
                row["Formula"] = oldRow["Value"];
            }

            oldRow = myRegistryTable.Rows.Find(2423);
            if (oldRow != null)
            {
                row["PostToGL"] = Convert.BooleanToText(Convert.TextToBoolean(oldRow["Value"]));
            }
            else
            {
                row["PostToGL"] = Convert.BooleanToText(true);
            }

            oldRow = myRegistryTable.Rows.Find(360);
            if (oldRow != null)
            {
                if (oldRow["Value"].ToString().Length > 0)
                {
                    row["AccNo"] = oldRow["Value"];
                }
            }

            oldRow = myRegistryTable.Rows.Find(2214);
            if (oldRow != null)
            {
                row["Enable"] = Convert.BooleanToText(Convert.TextToBoolean(oldRow["Value"]));
            }
            else
            {
                row["Enable"] = Convert.BooleanToText(false);
            }

            oldRow = myRegistryTable.Rows.Find(2420);
            if (oldRow != null)
            {
                row["ParamCaption"] = oldRow["Value"];
            }
            else
            {
                row["ParamCaption"] = "%";
            }

            oldRow = myRegistryTable.Rows.Find(2417);
            if (oldRow != null)
            {
                row["ParamVisible"] = Convert.BooleanToText(Convert.TextToBoolean(oldRow["Value"]));
            }
            else
            {
                row["ParamVisible"] = Convert.BooleanToText(true);
            }

            oldRow = myRegistryTable.Rows.Find(2418);
            if (oldRow != null)
            {
                row["ParamDecimal"] = Convert.ToInt16(oldRow["Value"]);
            }
            else
            {
                row["ParamDecimal"] = 2;
            }

            oldRow = myRegistryTable.Rows.Find(2419);
            if (oldRow != null)
            {
                row["ParamDefaultValue"] = Convert.ToDecimal(oldRow["Value"]);
            }

            row["ParamFromPercent"] = Convert.BooleanToText(false);

            row.EndEdit();

            ShowUpgradeProgress(totalProgression, progressionNumber++, UpgradeFooterName);
            row = table.NewRow();
            table.Rows.Add(row);
            // Base 2384, with Caption 2178, AccNo 292 and Enable 2210.
            row["FooterName"] = "Purchase Footer 2";

            oldRow = myRegistryTable.Rows.Find(2178);
            if (oldRow != null)
            {
                row["Caption"] = oldRow["Value"];
            }

            oldRow = myRegistryTable.Rows.Find(2384);
            if (oldRow != null)
            {
                row["AddToNetTotal"] = Convert.BooleanToText(Convert.TextToBoolean(oldRow["Value"]));
            }
            else
            {
                row["AddToNetTotal"] = Convert.BooleanToText(true);
            }
            row["AddToAnalysisNetTotal"] = row["AddToNetTotal"];

            oldRow = myRegistryTable.Rows.Find(2389);
            if (oldRow != null)
            {
                row["Formula"] = oldRow["Value"];
            }

            oldRow = myRegistryTable.Rows.Find(2391);
            if (oldRow != null)
            {
                row["PostToGL"] = Convert.BooleanToText(Convert.TextToBoolean(oldRow["Value"]));
            }
            else
            {
                row["PostToGL"] = Convert.BooleanToText(true);
            }

            oldRow = myRegistryTable.Rows.Find(292);
            if (oldRow != null)
            {
                if (oldRow["Value"].ToString().Length > 0)
                {
                    row["AccNo"] = oldRow["Value"];
                }
            }

            oldRow = myRegistryTable.Rows.Find(2210);
            if (oldRow != null)
            {
                row["Enable"] = Convert.BooleanToText(Convert.TextToBoolean(oldRow["Value"]));
            }
            else
            {
                row["Enable"] = Convert.BooleanToText(false);
            }

            oldRow = myRegistryTable.Rows.Find(2388);
            if (oldRow != null)
            {
                row["ParamCaption"] = oldRow["Value"];
            }
            else
            {
                row["ParamCaption"] = "%";
            }

            oldRow = myRegistryTable.Rows.Find(2385);
            if (oldRow != null)
            {
                row["ParamVisible"] = Convert.BooleanToText(Convert.TextToBoolean(oldRow["Value"]));
            }
            else
            {
                row["ParamVisible"] = Convert.BooleanToText(true);
            }

            oldRow = myRegistryTable.Rows.Find(2386);
            if (oldRow != null)
            {
                row["ParamDecimal"] = Convert.ToInt16(oldRow["Value"]);
            }
            else
            {
                row["ParamDecimal"] = 2;
            }

            oldRow = myRegistryTable.Rows.Find(2387);
            if (oldRow != null)
            {
                row["ParamDefaultValue"] = Convert.ToDecimal(oldRow["Value"]);
            }

            row["ParamFromPercent"] = Convert.BooleanToText(false);
            
            row.EndEdit();

            ShowUpgradeProgress(totalProgression, progressionNumber++, UpgradeFooterName);
            row = table.NewRow();
            table.Rows.Add(row);
            // The last footer uses base 2400, with Caption 2179, AccNo 301 and Enable 2211.
            row["FooterName"] = "Purchase Footer 3";

            oldRow = myRegistryTable.Rows.Find(2179);
            if (oldRow != null)
            {
                row["Caption"] = oldRow["Value"];
            }

            oldRow = myRegistryTable.Rows.Find(2400);
            if (oldRow != null)
            {
                row["AddToNetTotal"] = Convert.BooleanToText(Convert.TextToBoolean(oldRow["Value"]));
            }
            else
            {
                row["AddToNetTotal"] = Convert.BooleanToText(true);
            }
            row["AddToAnalysisNetTotal"] = row["AddToNetTotal"];

            oldRow = myRegistryTable.Rows.Find(2405);
            if (oldRow != null)
            {
                row["Formula"] = oldRow["Value"];
            }

            oldRow = myRegistryTable.Rows.Find(2407);
            if (oldRow != null)
            {
                row["PostToGL"] = Convert.BooleanToText(Convert.TextToBoolean(oldRow["Value"]));
            }
            else
            {
                row["PostToGL"] = Convert.BooleanToText(true);
            }

            oldRow = myRegistryTable.Rows.Find(301);
            if (oldRow != null)
            {
                if (oldRow["Value"].ToString().Length > 0)
                {
                    row["AccNo"] = oldRow["Value"];
                }
            }

            oldRow = myRegistryTable.Rows.Find(2211);
            if (oldRow != null)
            {
                row["Enable"] = Convert.BooleanToText(Convert.TextToBoolean(oldRow["Value"]));
            }
            else
            {
                row["Enable"] = Convert.BooleanToText(false);
            }

            oldRow = myRegistryTable.Rows.Find(2404);
            if (oldRow != null)
            {
                row["ParamCaption"] = oldRow["Value"];
            }
            else
            {
                row["ParamCaption"] = "%";
            }

            oldRow = myRegistryTable.Rows.Find(2401);
            if (oldRow != null)
            {
                row["ParamVisible"] = Convert.BooleanToText(Convert.TextToBoolean(oldRow["Value"]));
            }
            else
            {
                row["ParamVisible"] = Convert.BooleanToText(true);
            }

            oldRow = myRegistryTable.Rows.Find(2402);
            if (oldRow != null)
            {
                row["ParamDecimal"] = Convert.ToInt16(oldRow["Value"]);
            }
            else
            {
                row["ParamDecimal"] = 2;
            }

            oldRow = myRegistryTable.Rows.Find(2403);
            if (oldRow != null)
            {
                row["ParamDefaultValue"] = Convert.ToDecimal(oldRow["Value"]);
            }

            row["ParamFromPercent"] = Convert.BooleanToText(false);
            row.EndEdit();

            // The builder must exist before Update so the adapter gets an InsertCommand derived
            // from the SELECT. Without it Update throws InvalidOperationException on the Added
            // rows.
            SqlCommandBuilder commandBuilder = new SqlCommandBuilder(adapter);
            adapter.Update(table);
            SetProgressionAction(UpgradeFooterName, ActionCompleted);
        }

        /// <summary>
        /// The invariant culture keeps the decimal separator as '.', so a rate of 7.5 always gives
        /// "7.5" and the tax codes built from it do not change with the machine's locale.
        /// </summary>
        private string FormatGSTRateString(decimal gstRate)
        {
            return gstRate.ToString("G", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Builds the inclusive supply code from the rate; a rate of 6 gives "SRI6" and the
        /// description "GST Standard Rated 6% Supply (Inclusive)". The fourth argument is true for
        /// the inclusive variants, and the last is true for supply codes. The method reads
        /// myInputGSTAccNo and myOutputGSTAccNo, so LoadOldGSTAccount must run first.
        /// </summary>
        private string AddGSTStandardRatedSupplyInclusiveTaxType(decimal gstRate)
        {
            string taxCode;
            string rate = FormatGSTRateString(gstRate);
            taxCode = "SRI" + rate;
            AddToTaxType(taxCode, "GST Standard Rated " + rate + "% Supply (Inclusive)", gstRate, true, myInputGSTAccNo, myOutputGSTAccNo, "GST Standard Rated " + rate + "% Supply", true);
            return taxCode;
        }

        /// <summary>
        /// The purchase counterpart of the inclusive code; a rate of 6 gives "TXI6", and the last
        /// argument is false as for every purchase code.
        /// </summary>
        private string AddGSTStandardRatedPurchaseInclusiveTaxType(decimal gstRate)
        {
            string taxCode;
            string rate = FormatGSTRateString(gstRate);
            taxCode = "TXI" + rate;
            AddToTaxType(taxCode, "GST Standard Rated " + rate + "% Purchase (Inclusive)", gstRate, true, myInputGSTAccNo, myOutputGSTAccNo, "GST Standard Rated " + rate + "% Purchase", false);
            return taxCode;
        }

        /// <summary>
        /// The exclusive supply code has no suffix letter; a rate of 6 gives "SR6", and the
        /// inclusive flag is false.
        /// </summary>
        private string AddGSTStandardRatedSupplyExclusiveTaxType(decimal gstRate)
        {
            string taxCode;
            string taxDescription;
            string rate = FormatGSTRateString(gstRate);
            taxCode = "SR" + rate;
            taxDescription = "GST Standard Rated " + rate + "% Supply (Exclusive)";
            AddToTaxType(taxCode, taxDescription, gstRate, false, myInputGSTAccNo, myOutputGSTAccNo, "GST Standard Rated " + rate + "% Supply", true);
            return taxCode;
        }

        /// <summary>
        /// The exclusive purchase code; a rate of 6 gives "TX6". Both the inclusive and the
        /// exclusive form pass the same pair of GST accounts.
        /// </summary>
        private string AddGSTStandardRatedPurchaseExclusiveTaxType(decimal gstRate)
        {
            string taxCode;
            string taxDescription;
            string rate = FormatGSTRateString(gstRate);
            taxCode = "TX" + rate;
            taxDescription = "GST Standard Rated " + rate + "% Purchase (Exclusive)";
            AddToTaxType(taxCode, taxDescription, gstRate, false, myInputGSTAccNo, myOutputGSTAccNo, "GST Standard Rated " + rate + "% Purchase", false);
            return taxCode;
        }

        /// <summary>
        /// Fills the two account fields from registry 348 (input) and 352 (output). A missing row
        /// gives DBNull.Value, which AddToTaxType receives as it is. An existing row with an empty
        /// value gives an empty string, not DBNull.
        /// </summary>
        private void LoadOldGSTAccount()
        {
            DataRow row;

            row = myRegistryTable.Rows.Find(348);
            if (row != null)
            {
                myInputGSTAccNo = row["Value"].ToString();
            }
            else
            {
                myInputGSTAccNo = DBNull.Value;
            }

            row = myRegistryTable.Rows.Find(352);
            if (row != null)
            {
                myOutputGSTAccNo = row["Value"].ToString();
            }
            else
            {
                myOutputGSTAccNo = DBNull.Value;
            }
        }

        /// <summary>
        /// Runs only when registry 6144 exists. That value becomes the rate for four standard-rated
        /// codes, and six fixed zero-rate codes are added beside them. Only then is UseTaxType
        /// switched on and myHasGST set. Without 6144 nothing is added and myHasGST keeps its
        /// earlier value.
        /// </summary>
        private void UpgradeGST()
        {
            DataRow gstRateRow;

            // The accounts have to be loaded before any of the Add...TaxType calls, which read
            // them.
            LoadOldGSTAccount();

            gstRateRow = myRegistryTable.Rows.Find(6144);
            if (gstRateRow != null)
            {
                decimal gstRate;

                try
                {
                    // Any exception in this block, from the rate conversion, a tax type or the
                    // registry write, is caught below. The steps after it are skipped, and tax
                    // types added before the failure are not removed here.
                    gstRate = Convert.ToDecimal(gstRateRow["Value"]);
                    AddGSTStandardRatedSupplyExclusiveTaxType(gstRate);
                    AddGSTStandardRatedSupplyInclusiveTaxType(gstRate);
                    AddGSTStandardRatedPurchaseExclusiveTaxType(gstRate);
                    AddGSTStandardRatedPurchaseInclusiveTaxType(gstRate);
                    // The zero-rated, exempt and out-of-scope codes do not depend on the rate.
                    // They carry a zero rate and DBNull for both accounts, with the last argument
                    // true for the three supply codes and false for the three purchase codes.
                    AddToTaxType("ZR", "GST Zero Rated Supply", decimal.Zero, false, DBNull.Value, DBNull.Value, "GST Zero Rated Supply", true);
                    AddToTaxType("ES33", "GST Exempted Supply", decimal.Zero, false, DBNull.Value, DBNull.Value, "GST Exempted Supply", true);
                    AddToTaxType("OS", "GST Out-Of-Scope Supply", decimal.Zero, false, DBNull.Value, DBNull.Value, "GST Out-Of-Scope Supply", true);
                    AddToTaxType("ZP", "GST Zero Rated Purchase", decimal.Zero, false, DBNull.Value, DBNull.Value, "GST Zero Rated Purchase", false);
                    AddToTaxType("TX-E33", "GST Exempted Purchase", decimal.Zero, false, DBNull.Value, DBNull.Value, "GST Exempted Purchase", false);
                    AddToTaxType("OP", "GST Out-Of-Scope Purchase", decimal.Zero, false, DBNull.Value, DBNull.Value, "GST Out-Of-Scope Purchase", false);

                    // The registry is written only after all ten tax types were added without an
                    // exception.
                    DBRegistry registry = DBRegistry.Create(myDBSetting);
                    BaseRegistryID useTaxTypeRegistryID = new RegistryID.Misc.UseTaxType();
                    useTaxTypeRegistryID.NewValue = true;
                    registry.SetValue(useTaxTypeRegistryID);
                    // Set last, so it becomes true only when every call above succeeded.
                    myHasGST = true;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Rewrites old number formats. Each "%[.][digits]d" token, with 'd' or 'D', becomes
        /// '&lt;', one '0' per unit of width, then '&gt;', and other characters are copied. For
        /// example "IV%5d" gives "IV&lt;00000&gt;", "%.3d" gives "&lt;000&gt;", "%d" gives
        /// "&lt;0&gt;" and "%0d" gives "&lt;&gt;".
        /// </summary>
        private string OldFormatToNewFormat(string oldFormat)
        {
            StringBuilder result = new StringBuilder();
            // parsePos is the next character not yet consumed. Each pass of the loop moves it
            // forward at least one place, so the loop always ends.
            int parsePos = 0;

            while (parsePos < oldFormat.Length)
            {
                if (oldFormat[parsePos] != '%')
                {
                    result.Append(oldFormat[parsePos++]);
                }
                else
                {
                    bool tokenOK = false;
                    // tokenPos scans ahead from the '%' without consuming anything; parsePos moves
                    // only once the scan knows whether a full token was found.
                    int tokenPos = parsePos;

                    tokenPos++;
                    if (tokenPos < oldFormat.Length)
                    {
                        // A single optional '.' is skipped and has no effect on the output, so
                        // "%.5d" and "%5d" both give "<00000>".
                        if (oldFormat[tokenPos] == '.')
                        {
                            tokenPos++;
                        }
                        if (tokenPos < oldFormat.Length)
                        {
                            string numberString;

                            if (Char.IsDigit(oldFormat[tokenPos]))
                            {
                                numberString = "";
                                while (tokenPos < oldFormat.Length && Char.IsDigit(oldFormat[tokenPos]))
                                {
                                    numberString += oldFormat[tokenPos++].ToString();
                                }
                            }
                            else
                            {
                                // A token with no digits counts as width 1, which is how "%d"
                                // turns into "<0>".
                                numberString = "1";
                            }
                            // System.Convert is used here rather than the aliased Convert. A width
                            // above 32767, such as "%40000d", throws OverflowException out of this
                            // method.
                            Int16 numberLength = System.Convert.ToInt16(numberString);

                            // ToLower lets an upper-case 'D' close the token as well.
                            if (tokenPos < oldFormat.Length && Char.ToLower(oldFormat[tokenPos]) == 'd')
                            {
                                tokenOK = true;
                                result.Append('<');
                                for (int i = 0; i < numberLength; i++)
                                {
                                    result.Append('0');
                                }
                                result.Append('>');

                                // Consumes everything up to and including the 'd'.
                                parsePos = tokenPos + 1;
                            }
                            else
                            {
                                parsePos = tokenPos;
                            }
                        }
                    }
                    // After a partial token parsePos has already moved up to tokenPos, so the loop
                    // appends nothing. On a partial token, only the characters from that last
                    // character onward are kept, and the '%', '.' and digits before it are
                    // dropped. For example, "%5x" yields "x". A trailing "%" or "%." is copied
                    // as it is.
                    if (!tokenOK)
                    {
                        for (int i = parsePos; i < tokenPos; i++)
                        {
                            result.Append(oldFormat[i]);
                        }
                        parsePos = tokenPos;
                    }
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// Fills one DocNoFormat row for a document type. Rows.Find by name needs the primary key
        /// that the caller loads with AddWithKey; without it Find throws
        /// MissingPrimaryKeyException. A missing row is created as the default for docType, while
        /// an existing row keeps its Name, DocType and IsDefault.
        /// </summary>
        private void UpgradeOneDocumentNo(DataTable newTable, string docFormatName, string docType, int nextNumberID, int formatID)
        {
            DataRow newRow = newTable.Rows.Find(docFormatName);
            DataRow oldRow;

            if (newRow == null)
            {
                newRow = newTable.NewRow();
                newRow["Name"] = docFormatName;
                newRow["DocType"] = docType;
                newRow["IsDefault"] = Convert.BooleanToText(true);
                // The row is added before NextNumber and Format are set. It is still a single
                // Added row, so Update writes one INSERT with all of its values.
                newTable.Rows.Add(newRow);
            }

            oldRow = myRegistryTable.Rows.Find(nextNumberID);
            if (oldRow != null)
            {
                // Stores the old registry value plus one; a stored 120 becomes a NextNumber of
                // 121. When the registry row is missing, an existing row keeps its own NextNumber.
                newRow["NextNumber"] = Convert.ToInt32(oldRow["Value"]) + 1;
            }

            oldRow = myRegistryTable.Rows.Find(formatID);
            if (oldRow != null)
            {
                // The format is converted on the way in, so "IV%5d" is stored as "IV<00000>". A
                // DBNull value turns into an empty string.
                newRow["Format"] = OldFormatToNewFormat(oldRow["Value"].ToString());
            }
        }

        /// <summary>
        /// Moves 18 document formats, plus SI, SR and ASM when myIsUpgradePremier is set. Each call
        /// passes the registry ID of the number and then the ID of the format. Several names differ
        /// from their DocType: RV uses "OR", JV "JE", ADJ "SA", XFER "ST" and ASM "AS".
        /// </summary>
        private void UpgradeDocumentNo()
        {
            SqlCommand cmd = new SqlCommand("SELECT * FROM DocNoFormat", myConn);
            DataTable table = new DataTable();
            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            // AddWithKey loads the table's primary key. This lets UpgradeOneDocumentNo find
            // existing rows by name and update them instead of adding duplicates.
            adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            adapter.Fill(table);

            int progressionNumber = 1;
            int totalProgression = 18;

            if (myIsUpgradePremier)
            {
                // 21 steps, the 18 common calls plus the three premier ones, so the progress count
                // matches the calls actually made.
                totalProgression = 18 + 3;
            }

            SetProgressionAction(UpgradeDocumentNoName, ActionUpgrading);
            ShowUpgradeProgress(totalProgression, progressionNumber++, UpgradeDocumentNoName);
            UpgradeOneDocumentNo(table, "RV Default", "OR", 16, 18);
            ShowUpgradeProgress(totalProgression, progressionNumber++, UpgradeDocumentNoName);
            UpgradeOneDocumentNo(table, "PV Default", "PV", 17, 19);
            ShowUpgradeProgress(totalProgression, progressionNumber++, UpgradeDocumentNoName);
            UpgradeOneDocumentNo(table, "JV Default", "JE", 650, 651);
            ShowUpgradeProgress(totalProgression, progressionNumber++, UpgradeDocumentNoName);
            UpgradeOneDocumentNo(table, "QT Default", "QT", 646, 647);
            ShowUpgradeProgress(totalProgression, progressionNumber++, UpgradeDocumentNoName);
            UpgradeOneDocumentNo(table, "SO Default", "SO", 648, 649);
            ShowUpgradeProgress(totalProgression, progressionNumber++, UpgradeDocumentNoName);
            UpgradeOneDocumentNo(table, "DO Default", "DO", 642, 643);
            ShowUpgradeProgress(totalProgression, progressionNumber++, UpgradeDocumentNoName);
            UpgradeOneDocumentNo(table, "IV Default", "IV", 608, 609);
            ShowUpgradeProgress(totalProgression, progressionNumber++, UpgradeDocumentNoName);
            UpgradeOneDocumentNo(table, "CS Default", "CS", 612, 613);
            ShowUpgradeProgress(totalProgression, progressionNumber++, UpgradeDocumentNoName);
            UpgradeOneDocumentNo(table, "CN Default", "CN", 614, 615);
            ShowUpgradeProgress(totalProgression, progressionNumber++, UpgradeDocumentNoName);
            UpgradeOneDocumentNo(table, "DN Default", "DN", 616, 617);
            ShowUpgradeProgress(totalProgression, progressionNumber++, UpgradeDocumentNoName);
            UpgradeOneDocumentNo(table, "RQ Default", "RQ", 670, 671);
            ShowUpgradeProgress(totalProgression, progressionNumber++, UpgradeDocumentNoName);
            UpgradeOneDocumentNo(table, "PO Default", "PO", 652, 653);
            ShowUpgradeProgress(totalProgression, progressionNumber++, UpgradeDocumentNoName);
            UpgradeOneDocumentNo(table, "GR Default", "GR", 658, 659);
            ShowUpgradeProgress(totalProgression, progressionNumber++, UpgradeDocumentNoName);
            UpgradeOneDocumentNo(table, "PI Default", "PI", 666, 667);
            ShowUpgradeProgress(totalProgression, progressionNumber++, UpgradeDocumentNoName);
            UpgradeOneDocumentNo(table, "CP Default", "CP", 668, 669);
            ShowUpgradeProgress(totalProgression, progressionNumber++, UpgradeDocumentNoName);
            UpgradeOneDocumentNo(table, "PR Default", "PR", 654, 655);
            ShowUpgradeProgress(totalProgression, progressionNumber++, UpgradeDocumentNoName);
            UpgradeOneDocumentNo(table, "ADJ Default", "SA", 656, 657);
            ShowUpgradeProgress(totalProgression, progressionNumber++, UpgradeDocumentNoName);
            UpgradeOneDocumentNo(table, "XFER Default", "ST", 644, 645);

            if (myIsUpgradePremier)
            {
                ShowUpgradeProgress(totalProgression, progressionNumber++, UpgradeDocumentNoName);
                UpgradeOneDocumentNo(table, "SI Default", "SI", 662, 663);
                ShowUpgradeProgress(totalProgression, progressionNumber++, UpgradeDocumentNoName);
                UpgradeOneDocumentNo(table, "SR Default", "SR", 664, 665);
                ShowUpgradeProgress(totalProgression, progressionNumber++, UpgradeDocumentNoName);
                UpgradeOneDocumentNo(table, "ASM Default", "AS", 660, 661);                
            }

            // The builder generates both INSERT and UPDATE commands, so new rows and changed
            // existing rows are written in the same Update. The UPDATE commands rely on the key
            // returned by the SELECT.
            SqlCommandBuilder commandBuilder = new SqlCommandBuilder(adapter);
            adapter.Update(table);
            SetProgressionAction(UpgradeDocumentNoName, ActionCompleted);
        }

        /// <summary>
        /// Caches PriceCategory with its primary key so AddToPriceCategory can look codes up with
        /// Rows.Find. It must run before any AddToPriceCategory call, or myPriceCategoryTable is
        /// still null.
        /// </summary>
        private void LoadPriceCategory()
        {
            SqlCommand cmd = new SqlCommand("SELECT * FROM PriceCategory", myConn);
            myPriceCategoryTable = new DataTable();
            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            adapter.Fill(myPriceCategoryTable);
        }

        /// <summary>
        /// Uses a fresh adapter and builder against the cached table. Update writes only rows whose
        /// state has changed and then accepts them, so each saved row is sent once, and a later
        /// save does not insert it again.
        /// </summary>
        private void SavePriceCategory()
        {
            SqlCommand cmd = new SqlCommand("SELECT * FROM PriceCategory", myConn);
            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            SqlCommandBuilder builder = new SqlCommandBuilder(adapter);
            adapter.Update(myPriceCategoryTable);
        }

        /// <summary>
        /// An empty code is ignored, and a null one throws at Length. A code that is not found is
        /// added with its own text as Description and LastUpdate 0, then saved at once, so each new
        /// code costs one database round trip.
        /// </summary>
        private void AddToPriceCategory(string priceCategory)
        {
            if (priceCategory.Length == 0)
            {
                return;
            }

            // A standalone DataTable compares strings without case by default, so "north" finds an
            // existing "NORTH" and no second row is added.
            DataRow foundRow = myPriceCategoryTable.Rows.Find(priceCategory);
            if (foundRow == null)
            {
                foundRow = myPriceCategoryTable.NewRow();
                foundRow["PriceCategory"] = priceCategory;
                foundRow["Description"] = priceCategory;
                foundRow["LastUpdate"] = 0;
                foundRow.EndEdit();
                myPriceCategoryTable.Rows.Add(foundRow);
                SavePriceCategory();
            }
        }

        /// <summary>
        /// Caches Area with its primary key for AddToArea. As with price categories, it must be
        /// called before the first AddToArea.
        /// </summary>
        private void LoadArea()
        {
            SqlCommand cmd = new SqlCommand("SELECT * FROM Area", myConn);
            myAreaTable = new DataTable();
            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            adapter.Fill(myAreaTable);
        }

        /// <summary>
        /// Sends only the rows added since the last save; rows already saved were accepted by that
        /// save and are skipped.
        /// </summary>
        private void SaveArea()
        {
            SqlCommand cmd = new SqlCommand("SELECT * FROM Area", myConn);
            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            SqlCommandBuilder builder = new SqlCommandBuilder(adapter);
            adapter.Update(myAreaTable);
        }

        /// <summary>
        /// Adds a missing area code with its code as Description and saves it straight away. An
        /// empty code is skipped, and a code that matches an existing one, ignoring case, changes
        /// nothing.
        /// </summary>
        private void AddToArea(string areaCode)
        {
            if (areaCode.Length == 0)
            {
                return;
            }

            DataRow foundRow = myAreaTable.Rows.Find(areaCode);
            if (foundRow == null)
            {
                foundRow = myAreaTable.NewRow();
                foundRow["AreaCode"] = areaCode;
                foundRow["Description"] = areaCode;
                foundRow["LastUpdate"] = 0;
                foundRow.EndEdit();
                myAreaTable.Rows.Add(foundRow);
                SaveArea();
            }
        }

        /// <summary>
        /// Caches SalesAgent with its primary key; AddToSalesAgent depends on it having run first.
        /// </summary>
        private void LoadSalesAgent()
        {
            SqlCommand cmd = new SqlCommand("SELECT * FROM SalesAgent", myConn);
            mySalesAgentTable = new DataTable();
            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            adapter.Fill(mySalesAgentTable);
        }

        /// <summary>
        /// Writes the pending added agent rows; because Update accepts each saved row, calling it
        /// after every add inserts each agent only once.
        /// </summary>
        private void SaveSalesAgent()
        {
            SqlCommand cmd = new SqlCommand("SELECT * FROM SalesAgent", myConn);
            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            SqlCommandBuilder builder = new SqlCommandBuilder(adapter);
            adapter.Update(mySalesAgentTable);
        }

        /// <summary>
        /// Works like the area and price category helpers but also marks a new agent as active. An
        /// empty name is ignored, and an existing agent, matched without regard to case, is left
        /// unchanged.
        /// </summary>
        private void AddToSalesAgent(string agent)
        {
            if (agent.Length == 0)
            {
                return;
            }

            DataRow foundRow = mySalesAgentTable.Rows.Find(agent);
            if (foundRow == null)
            {
                foundRow = mySalesAgentTable.NewRow();
                foundRow["SalesAgent"] = agent;
                foundRow["Description"] = agent;
                foundRow["LastUpdate"] = 0;
                foundRow["IsActive"] = Convert.BooleanToText(true);
                foundRow.EndEdit();
                mySalesAgentTable.Rows.Add(foundRow);
                SaveSalesAgent();
            }
        }
    }
}
