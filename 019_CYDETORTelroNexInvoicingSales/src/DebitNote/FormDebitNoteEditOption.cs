/*
 * Option holder for the debit note edit form; ShowProceedNewDebitNote defaults to true.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.DebitNote
{
    public class FormDebitNoteEditOption
    {
        public bool ShowProceedNewDebitNote { get; set; } = true;
    }
}
