/*
 * Serializable setting holding a single integer index for the tax summary.
 */
using System;

namespace CYDETOR.TelroNex.Tax
{
    [Serializable]
    public class FormTaxSummarySetting
    {
        public int TaxSummaryIndex;
    }
}
