using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    /// <summary>
    /// Enum for Stock Balance Print Batch Option
    /// </summary>
    [LocalizableString]   
    public enum StockBalancePrintBatchOption
    {
        /// <summary>
        /// Print Empty Batch
        /// </summary>
        [DefaultString("Print Empty Batch")]      
        PrintEmptyBatch = 0,
        
        /// <summary>
        /// Print All Batch
        /// </summary>
        [DefaultString("Print ALL Batch")]      
        PrintALLBatch = 1
    }
}
