/*
 * Wraps one DataRow describing a single taxable period of GST partial exemption and exposes its
 * columns as typed properties. Setters round through the command's DecimalSetting, as the annual
 * entity does. The entity also links to the previous annual entity, holds three document number
 * formats, and holds three DataTables that the command refills for it. IsPartialExemption decides
 * whether the period counts as partially exempt. SaveData asks the command to generate journal
 * entries, save, and then reload either the de minimis table or the period table, rethrowing any
 * failure under one localized message.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Controls;
using CYDETOR.Data;
using CYDETOR.Localization;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GSTProcessor
{
    public class GSTPartialExemptionEntity
    {
        /// <summary>
        /// Every operation that touches the database, including JE generation, saving and table
        /// reloads, is delegated to this command, with the entity passed as an argument.
        /// </summary>
        GSTPartialExemptionCommand myCommand;
        DataRow myRow;
        /// <summary>
        /// Refers to the annual figures from the previous year, as passed in by the creator; it is
        /// kept as given and exposed read-only.
        /// </summary>
        AnnualGSTPartialExemptionEntity myPrevAnnualEntity;

        /// <summary>
        /// The document number formats start empty and are set by callers; this class only stores
        /// them.
        /// </summary>
        String myPartialExemptionTaxablePeriodDocNoFormat = String.Empty;
        String myPartialExemptionTaxablePeriodAdjDocNoFormat = String.Empty;
        String myPartialExemptionAnnualAdjDocNoFormat = String.Empty;

        /// <summary>
        /// The tables start as new empty DataTables rather than null, so they can be read before
        /// the command's first reload replaces or fills them.
        /// </summary>
        DataTable myGSTProcessorPeriodTable = new DataTable();
        DataTable myGSTProcessorAnnualTable = new DataTable();
        DataTable myGSTProcessorDeminimisTable = new DataTable();

        public GSTPartialExemptionEntity(GSTPartialExemptionCommand cmd, DataRow row, AnnualGSTPartialExemptionEntity prevAnnualEntity)
        {
            this.myCommand = cmd;
            this.myRow = row;
            this.myPrevAnnualEntity = prevAnnualEntity;
        }

        public GSTPartialExemptionCommand Command
        {
            get { return myCommand; }
        }

        public DataRow Row
        {
            get { return myRow; }
        }

        public AnnualGSTPartialExemptionEntity PrevAnnualEntity
        {
            get { return myPrevAnnualEntity; }
        }

        public Int32 GSTSeq
        {
            // Read-only; the sequence, the remain-period flag and the date range come from the
            // loaded row.
            get { return Convert.ToInt32(this.myRow["GSTSeq"]); }
        }

        public Boolean IsRemainPeriod
        {
            get { return Convert.TextToBoolean(myRow["IsRemainPeriod"]); }
        }

        public DateTime FromDate
        {
            get { return Convert.ToDateTime(myRow["FromDate"]); }
        }

        public DateTime ToDate
        {
            get { return Convert.ToDateTime(myRow["ToDate"]); }
        }

        public Boolean IsDeMinimis
        {
            get { return Convert.TextToBoolean(myRow["IsDeMinimis"]); }
            set { myRow["IsDeMinimis"] = Convert.BooleanToText(value); }
        }

        public DBDecimal TTaxableAmt
        {
            get { return Convert.ToDBDecimal(myRow["TTaxableAmt"]); }
            set { myRow["TTaxableAmt"] = myCommand.DecimalSetting.RoundToCurrencyDBObject(value); }
        }

        public DBDecimal ETaxableAmt
        {
            get { return Convert.ToDBDecimal(myRow["ETaxableAmt"]); }
            set { myRow["ETaxableAmt"] = myCommand.DecimalSetting.RoundToCurrencyDBObject(value); }
        }

        public DBDecimal O1TaxableAmt
        {
            get { return Convert.ToDBDecimal(myRow["O1TaxableAmt"]); }
        }

        public DBDecimal O2TaxableAmt
        {
            get { return Convert.ToDBDecimal(myRow["O2TaxableAmt"]); }
        }

        public DBDecimal R1_O1TaxableAmt
        {
            get { return Convert.ToDBDecimal(myRow["R1_O1TaxableAmt"]); }
            set { myRow["R1_O1TaxableAmt"] = myCommand.DecimalSetting.RoundToCurrencyDBObject(value); }
        }

        public DBDecimal R1_O2TaxableAmt
        {
            get { return Convert.ToDBDecimal(myRow["R1_O2TaxableAmt"]); }
            set { myRow["R1_O2TaxableAmt"] = myCommand.DecimalSetting.RoundToCurrencyDBObject(value); }
        }

        public DBDecimal R2TaxableAmt
        {
            get { return Convert.ToDBDecimal(myRow["R2TaxableAmt"]); }
            set { myRow["R2TaxableAmt"] = myCommand.DecimalSetting.RoundToCurrencyDBObject(value); }
        }

        public DBDecimal R3TaxableAmt
        {
            get { return Convert.ToDBDecimal(myRow["R3TaxableAmt"]); }
            set { myRow["R3TaxableAmt"] = myCommand.DecimalSetting.RoundToCurrencyDBObject(value); }
        }

        public DBDecimal R4TaxableAmt
        {
            get { return Convert.ToDBDecimal(myRow["R4TaxableAmt"]); }
            set { myRow["R4TaxableAmt"] = myCommand.DecimalSetting.RoundToCurrencyDBObject(value); }
        }

        public DBDecimal R5TaxableAmt
        {
            get { return Convert.ToDBDecimal(myRow["R5TaxableAmt"]); }
            set { myRow["R5TaxableAmt"] = myCommand.DecimalSetting.RoundToCurrencyDBObject(value); }
        }

        public DBDecimal ESTax
        {
            get { return Convert.ToDBDecimal(myRow["ESTax"]); }
            set { myRow["ESTax"] = myCommand.DecimalSetting.RoundToCurrencyDBObject(value); }
        }

        public DBDecimal RETax
        {
            get { return Convert.ToDBDecimal(myRow["RETax"]); }
            set { myRow["RETax"] = myCommand.DecimalSetting.RoundToCurrencyDBObject(value); }
        }

        public DBDecimal IRRate
        {
            get { return Convert.ToDBDecimal(myRow["IRRate"]); }
            set { myRow["IRRate"] = myCommand.DecimalSetting.RoundToPercentDBObject(value); }
        }

        public DBDecimal ESTaxClaim
        {
            get { return Convert.ToDBDecimal(myRow["ESTaxClaim"]); }
            set { myRow["ESTaxClaim"] = myCommand.DecimalSetting.RoundToCurrencyDBObject(value); }
        }

        public DBDecimal RETaxClaim
        {
            get { return Convert.ToDBDecimal(myRow["RETaxClaim"]); }
            set { myRow["RETaxClaim"] = myCommand.DecimalSetting.RoundToCurrencyDBObject(value); }
        }

        /// <summary>
        /// These per-period adjustment columns have no counterpart in the annual entity; they are
        /// rounded to currency on write like the other amounts.
        /// </summary>
        public DBDecimal ESTaxClaimPeriodAdj
        {
            get { return Convert.ToDBDecimal(myRow["ESTaxClaimPeriodAdj"]); }
            set { myRow["ESTaxClaimPeriodAdj"] = myCommand.DecimalSetting.RoundToCurrencyDBObject(value); }
        }

        public DBDecimal RETaxClaimPeriodAdj
        {
            get { return Convert.ToDBDecimal(myRow["RETaxClaimPeriodAdj"]); }
            set { myRow["RETaxClaimPeriodAdj"] = myCommand.DecimalSetting.RoundToCurrencyDBObject(value); }
        }

        /// <summary>
        /// The journal entry document keys have no setters here, so this entity only reports them.
        /// </summary>
        public DBInt64 JEPeriodDocKey
        {
            get { return Convert.ToDBInt64(myRow["JEPeriodDocKey"]); }
        }

        public DBInt64 JEPeriodAdjDocKey
        {
            get { return Convert.ToDBInt64(myRow["JEPeriodAdjDocKey"]); }
        }

        public DBInt64 JEAnnualAdjDocKey
        {
            get { return Convert.ToDBInt64(myRow["JEAnnualAdjDocKey"]); }
        }

        public String IsDeMinimisCalcContent
        {
            get { return myRow["IsDeMinimisCalcContent"].ToString(); }
            set { myRow["IsDeMinimisCalcContent"] = value; }
        }

        public String IRRateCalcContent
        {
            get { return myRow["IRRateCalcContent"].ToString(); }
            set { myRow["IRRateCalcContent"] = value; }
        }

        public String PartialExemptionTaxablePeriodDocNoFormat
        {
            get { return myPartialExemptionTaxablePeriodDocNoFormat; }
            set { myPartialExemptionTaxablePeriodDocNoFormat = value; }
        }

        public String PartialExemptionTaxablePeriodAdjDocNoFormat
        {
            get { return myPartialExemptionTaxablePeriodAdjDocNoFormat; }
            set { myPartialExemptionTaxablePeriodAdjDocNoFormat = value; }
        }

        public String PartialExemptionAnnualAdjDocNoFormat
        {
            get { return myPartialExemptionAnnualAdjDocNoFormat; }
            set { myPartialExemptionAnnualAdjDocNoFormat = value; }
        }

        public DataTable GSTProcessorPeriodTable
        {
            get { return myGSTProcessorPeriodTable; }
            set { myGSTProcessorPeriodTable = value; }
        }

        public DataTable GSTProcessorAnnualTable
        {
            get { return myGSTProcessorAnnualTable; }
            set { myGSTProcessorAnnualTable = value; }
        }

        public DataTable GSTProcessorDeminimisTable
        {
            get { return myGSTProcessorDeminimisTable; }
            set { myGSTProcessorDeminimisTable = value; }
        }

        /// <summary>
        /// Returns true at once when either ESTax or RETax is nonzero. Only when both are zero does
        /// it ask the command about the period that starts at FromDate. For example, with ESTax 150
        /// and RETax 0 the result is true with no command call. With both at 0, and the command
        /// reporting no exempt input tax incurred up to that period, the result is false.
        /// </summary>
        public Boolean IsPartialExemption()
        {
            // Reads the raw columns with Convert.ToDecimal rather than through the DBDecimal
            // properties, so the comparison is made on plain decimals.
            if (Convert.ToDecimal(myRow["ESTax"]) == Decimal.Zero && Convert.ToDecimal(myRow["RETax"]) == Decimal.Zero)
            {
                Period period = new Period(FromDate);
                if (!myCommand.IsIncurredExemptInputTaxBeforeOrEqual(period))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Passes this entity to the command so the command can refill this entity's own table.
        /// </summary>
        public void ReloadGSTProcessorDeminimisTable()
        {
            myCommand.ReloadGSTProcessorDeminimisTable(this);
        }

        public void ReloadGSTProcessorPeriodTable()
        {
            myCommand.ReloadGSTProcessorPeriodTable(this);
        }

        /// <summary>
        /// Generates the journal entries before saving so the save writes them together with the
        /// row changes. The reload comes after the save so the refreshed table is read back once
        /// the data is stored. The command's CheckDeminimisOnly flag picks which table to refresh.
        /// </summary>
        public void SaveData()
        {
            try
            {
                this.myCommand.GenerateJEForGSTPartialExemption(this);
                this.myCommand.SaveData(false);

                if (this.myCommand.CheckDeminimisOnly)
                    this.myCommand.ReloadGSTProcessorDeminimisTable(this);
                else
                    this.myCommand.ReloadGSTProcessorPeriodTable(this);
            }
            catch (AppException ex)
            {
                // Keeps the AppException type, so callers that catch AppException still see one,
                // but with the message wrapped in the localized partial exemption error text.
                throw new AppException(Localizer.GetString(GSTPartialExemptionStringId.ErrorMessage_GSTPartialExemption, ex.Message));
            }
            catch (Exception ex)
            {
                // Any other exception becomes a plain Exception carrying the same localized
                // wrapper around the original message.
                throw new Exception(Localizer.GetString(GSTPartialExemptionStringId.ErrorMessage_GSTPartialExemption, ex.Message));
            }
        }
    }
}
