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
        Print,
        // The cash sale entries' (019) names for the same three: the POS entry's prompt opens the
        // preview (which offers print and export), its immediate mode prints.
        CloseScreenWithoutPrint = NoPrint, PreviewDocument = Preview, PrintPrompt = Preview,
        PrintDocument = Print, PrintImmediately = Print,
        // The cash purchase entry's (028) name for closing without printing.
        None = NoPrint
    }
}
