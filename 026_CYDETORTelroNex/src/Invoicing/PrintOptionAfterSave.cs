using System;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// What a cash document does with its printout once it is saved (CashOption.PrintOption, the
    /// cash payment form): nothing, a preview, or printing.
    /// </summary>
    public enum PrintOptionAfterSave
    {
        NoPrint,
        Preview,
        Print
    }
}
