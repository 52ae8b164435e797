/*
 * Carries one edit form option, ShowProceedNewCreditNote, which the constructor turns on by
 * default.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.CreditNote
{
    public class FormCreditNoteEditOption
    {
        public bool ShowProceedNewCreditNote { get; set; }
        public FormCreditNoteEditOption()
        {
            this.ShowProceedNewCreditNote = true;
        }
    }
}
