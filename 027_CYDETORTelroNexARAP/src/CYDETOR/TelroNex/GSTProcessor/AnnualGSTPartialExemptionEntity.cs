/*
 * Wraps one DataRow of annual partial exemption figures so the rest of the processor can read and
 * write its columns as typed values. Getters convert the raw column values through
 * CYDETOR.Data.Convert. Setters round the value through the command's DecimalSetting before
 * writing it back, so the row only ever holds amounts rounded to currency or percent precision.
 * Alongside the row, the entity carries two previous claim totals and the annual period range, all
 * fixed at construction, plus two period adjustment totals that callers fill in later and that
 * never reach the row.
 */
using System;
using System.Data;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GSTProcessor
{
    public class AnnualGSTPartialExemptionEntity
    {
        /// <summary>
        /// Supplies the DecimalSetting that every rounding setter uses, so it must be non-null
        /// before any amount or rate is assigned.
        /// </summary>
        GSTPartialExemptionCommand myCommand;
        /// <summary>
        /// Every column-backed property reads and writes this row directly, so a value set here is
        /// seen by anyone holding the same DataTable.
        /// </summary>
        DataRow myRow;

        /// <summary>
        /// Set only by the constructor; there are no setters, so these previous totals stay as
        /// passed for the entity's lifetime.
        /// </summary>
        Decimal myPrevTotalESTaxClaim;
        Decimal myPrevTotalRETaxClaim;

        /// <summary>
        /// Kept in fields rather than the row, so they start at zero and are not stored with the
        /// row's data; callers set them through the public properties.
        /// </summary>
        Decimal myPeriodTotalESTaxClaimAdj;
        Decimal myPeriodTotalRETaxClaimAdj;

        /// <summary>
        /// The annual range is fixed at construction and exposed read-only through AnnualFromPeriod
        /// and AnnualToPeriod.
        /// </summary>
        Period myAnnualFromPeriod;
        Period myAnnualToPeriod;

        public AnnualGSTPartialExemptionEntity(GSTPartialExemptionCommand cmd, DataRow row, Decimal prevTotalESTaxClaim, Decimal prevTotalRETaxClaim, Period annualFromPeriod, Period annualToPeriod)
        {
            this.myCommand = cmd;
            this.myRow = row;
            this.myPrevTotalESTaxClaim = prevTotalESTaxClaim;
            this.myPrevTotalRETaxClaim = prevTotalRETaxClaim;
            this.myAnnualFromPeriod = annualFromPeriod;
            this.myAnnualToPeriod = annualToPeriod;
        }

        public GSTPartialExemptionCommand Command
        {
            get { return myCommand; }
        }

        public DataRow Row
        {
            get { return myRow; }
        }

        public Boolean IsDeMinimis
        {
            get { return Convert.TextToBoolean(myRow["IsDeMinimis"]); }
            // The flag is stored as text: BooleanToText writes it and TextToBoolean reads it back,
            // so the column never holds a raw Boolean.
            set { myRow["IsDeMinimis"] = Convert.BooleanToText(value); }
        }

        public DBDecimal TTaxableAmt
        {
            get { return Convert.ToDBDecimal(myRow["TTaxableAmt"]); }
            // Rounding happens on write, so a value with more decimals than the currency setting
            // allows reads back already rounded, not as assigned.
            set { myRow["TTaxableAmt"] = myCommand.DecimalSetting.RoundToCurrencyDBObject(value); }
        }

        public DBDecimal ETaxableAmt
        {
            get { return Convert.ToDBDecimal(myRow["ETaxableAmt"]); }
            set { myRow["ETaxableAmt"] = myCommand.DecimalSetting.RoundToCurrencyDBObject(value); }
        }

        /// <summary>
        /// O1 and O2 amounts have no setter, so this entity only reports whatever the row was
        /// loaded with.
        /// </summary>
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
            // Unlike the amount columns, the rate is rounded to percent precision rather than
            // currency precision.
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

        public String IsDeMinimisCalcContent
        {
            // A DBNull column reads as an empty string because DBNull.ToString returns
            // String.Empty.
            get { return myRow["IsDeMinimisCalcContent"].ToString(); }
            set { myRow["IsDeMinimisCalcContent"] = value; }
        }

        public String IRRateCalcContent
        {
            get { return myRow["IRRateCalcContent"].ToString(); }
            set { myRow["IRRateCalcContent"] = value; }
        }

        public Decimal PrevTotalESTaxClaim
        {
            get { return myPrevTotalESTaxClaim; }
        }

        public Decimal PrevTotalRETaxClaim
        {
            get { return myPrevTotalRETaxClaim; }
        }

        /// <summary>
        /// Not backed by the row, so assigning it changes only this object and is not saved with
        /// the row.
        /// </summary>
        public Decimal PeriodTotalESTaxClaimAdj
        {
            get { return myPeriodTotalESTaxClaimAdj; }
            set { myPeriodTotalESTaxClaimAdj = value; }
        }

        public Decimal PeriodTotalRETaxClaimAdj
        {
            get { return myPeriodTotalRETaxClaimAdj; }
            set { myPeriodTotalRETaxClaimAdj = value; }
        }

        public Period AnnualFromPeriod
        {
            get { return myAnnualFromPeriod; }
        }

        public Period AnnualToPeriod
        {
            get { return myAnnualToPeriod; }
        }
    }
}
