/*
 * Carries one creditor-form option flag that defaults to true until set.
 */
namespace CYDETOR.TelroNex.ARAP.Creditor
{
    public class FormCreditorEditOption
    {
        public bool ShowProceedNewCreditor { get; set; } = true;
    }
}
