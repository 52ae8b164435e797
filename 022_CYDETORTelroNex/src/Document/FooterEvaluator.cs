/*
 * Computes document footer amounts from user formulas by wrapping a NumberEvaluator and feeding it
 * the document's running figures. Callers set the item totals and the three footer slots (value,
 * parameter, tax) through properties, then call Evaluate or IsValidFormula. While the evaluator
 * tokenizes, each $NAME reference is resolved by IsSystemVar, which the constructor wires to the
 * evaluator's SystemVarEvent, so a formula sees whatever the properties hold at the moment it is
 * evaluated. Names are matched case-insensitively, so $ItemTotal and $ITEMTOTAL read the same
 * value.
 */
using System;
using CYDETOR.TelroNex.Evaluator;

namespace CYDETOR.TelroNex.Document
{
    public class FooterEvaluator
    {
        /// <summary>
        /// Created and wired in the constructor; every formula this class evaluates goes through
        /// it, and its variable lookups read this instance's fields.
        /// </summary>
        private NumberEvaluator myEvaluator;
        private decimal myItemTotal;
        private decimal myItemTaxTotal;
        private decimal myItemTaxableTotal;
        private decimal myItemDiscountTotal;

        /// <summary>
        /// Index 0, 1 and 2 hold footers 1, 2 and 3; the FooterN properties, the obsolete FooterXN
        /// aliases and the FOOTERN names in IsSystemVar all read and write these same slots.
        /// </summary>
        private decimal[] myFooterValue;
        private decimal[] myFooterParamValue;
        private decimal[] myFooterTaxAmount;

        public FooterEvaluator()
        {
            myEvaluator = new NumberEvaluator();
            // Without this subscription each $NAME token would come back as an invalid system
            // variable and any formula using one would fail.
            myEvaluator.SystemVarEvent += new IsSystemVarEvent(this.IsSystemVar);

            myFooterValue = new decimal[3];
            myFooterParamValue = new decimal[3];
            myFooterTaxAmount = new decimal[3];
        }

        public decimal ItemTotal 
        {
            get { return this.myItemTotal; }
            set { this.myItemTotal = value; }
        }

        public decimal ItemTaxTotal
        {
            get { return myItemTaxTotal; }
            set { myItemTaxTotal = value; }
        }

        public decimal ItemTaxableTotal
        {
            get { return myItemTaxableTotal; }
            set { myItemTaxableTotal = value; }
        }

        public decimal ItemDiscountTotal
        {
            get { return myItemDiscountTotal; }
            set { myItemDiscountTotal = value; }
        }

        public decimal Footer1Value
        {
            get { return myFooterValue[0]; }
            set { myFooterValue[0] = value; }
        }

        public decimal Footer2Value
        {
            get { return myFooterValue[1]; }
            set { myFooterValue[1] = value; }
        }

        public decimal Footer3Value
        {
            get { return myFooterValue[2]; }
            set { myFooterValue[2] = value; }
        }

        public decimal Footer1Param
        {
            get { return myFooterParamValue[0]; }
            set { myFooterParamValue[0] = value; }
        }

        public decimal Footer2Param
        {
            get { return myFooterParamValue[1]; }
            set { myFooterParamValue[1] = value; }
        }

        public decimal Footer3Param
        {
            get {return myFooterParamValue[2]; }
            set { myFooterParamValue[2] = value; }
        }

        /// <summary>
        /// Alias of Footer1Value over the same array slot, so setting either one changes both.
        /// </summary>
        [Obsolete("Use Footer1Value instead.")]
        public decimal FooterValue1
        {
            get { return myFooterValue[0]; }
            set { myFooterValue[0] = value; }
        }

        [Obsolete("Use Footer2Value instead.")]
        public decimal FooterValue2
        {
            get { return myFooterValue[1]; }
            set { myFooterValue[1] = value; }
        }

        [Obsolete("Use Footer3Value instead.")]
        public decimal FooterValue3
        {
            get { return myFooterValue[2]; }
            set { myFooterValue[2] = value; }
        }

        [Obsolete("Use Footer1Param instead.")]
        public decimal FooterParamValue1
        {
            get { return myFooterParamValue[0]; }
            set { myFooterParamValue[0] = value; }
        }

        [Obsolete("Use Footer2Param instead.")]
        public decimal FooterParamValue2
        {
            get { return myFooterParamValue[1]; }
            set { myFooterParamValue[1] = value; }
        }

        [Obsolete("Use Footer3Param instead.")]
        public decimal FooterParamValue3
        {
            get {return myFooterParamValue[2]; }
            set { myFooterParamValue[2] = value; }
        }

        public decimal Footer1Tax
        {
            get { return myFooterTaxAmount[0]; }
            set { myFooterTaxAmount[0] = value; }
        }

        public decimal Footer2Tax
        {
            get { return myFooterTaxAmount[1]; }
            set { myFooterTaxAmount[1] = value; }
        }

        public decimal Footer3Tax
        {
            get { return myFooterTaxAmount[2]; }
            set { myFooterTaxAmount[2] = value; }
        }

        /// <summary>
        /// Returns false on a syntax error or unknown name, and newValue is only written when the
        /// whole formula parses. For example, with ItemTotal 250 and Footer1Param 0.1, the formula
        /// $ITEMTOTAL * $FOOTER1PARAM yields 25.
        /// </summary>
        public bool Evaluate(String formula, ref decimal newValue)
        {
            return myEvaluator.Evaluate(formula, ref newValue);
        }

        /// <summary>
        /// Parses and evaluates the formula against the current field values and throws the result
        /// away, so only the success flag matters.
        /// </summary>
        public bool IsValidFormula(string formula)
        {
            decimal newValue = 0;
            return myEvaluator.Evaluate(formula, ref newValue);
        }

        /// <summary>
        /// Handler for the evaluator's SystemVarEvent; it receives the name that follows '$', e.g.
        /// FOOTER2TAX for $FOOTER2TAX, and for a known name returns true with the matching field in
        /// result.
        /// </summary>
        private bool IsSystemVar(String token, ref decimal result)
        {
            if (String.Compare(token, "ITEMTOTAL", true) == 0)
            {
                result = myItemTotal;
                return true;
            }

            if (String.Compare(token, "FOOTER1PARAM", true) == 0)
            {
                result = myFooterParamValue[0];
                return true;
            }

            if (String.Compare(token, "FOOTER2PARAM", true) == 0)
            {
                result = myFooterParamValue[1];
                return true;
            }

            if (String.Compare(token, "FOOTER3PARAM", true) == 0)
            {
                result = myFooterParamValue[2];
                return true;
            }

            if (String.Compare(token, "FOOTER1VALUE", true) == 0)
            {
                result = myFooterValue[0];
                return true;
            }

            if (String.Compare(token, "FOOTER2VALUE", true) == 0)
            {
                result = myFooterValue[1];
                return true;
            }

            if (String.Compare(token, "FOOTER3VALUE", true) == 0)
            {
                result = myFooterValue[2];
                return true;
            }

            if (String.Compare(token, "FOOTER1TAX", true) == 0)
            {
                result = myFooterTaxAmount[0];
                return true;
            }

            if (String.Compare(token, "FOOTER2TAX", true) == 0)
            {
                result = myFooterTaxAmount[1];
                return true;
            }

            if (String.Compare(token, "FOOTER3TAX", true) == 0)
            {
                result = myFooterTaxAmount[2];
                return true;
            }

            if (String.Compare(token, "ITEMTAXTOTAL", true) == 0)
            {
                result = myItemTaxTotal;
                return true;
            }

            if (String.Compare(token, "ITEMTAXABLETOTAL", true) == 0)
            {
                result = myItemTaxableTotal;
                return true;
            }

            if (String.Compare(token, "ITEMDISCOUNTTOTAL", true) == 0)
            {
                result = myItemDiscountTotal;
                return true;
            }
            // An unknown name makes the tokenizer return InvalidSysVar, which fails the whole
            // formula.
            return false;
        }
    }
}
