namespace CYDETOR.TelroNex.Invoicing.Sales.CancelSO
{
    public class FormCancelSOEditOption
    {
        /// <summary>
        /// Default to true.
        /// </summary>
        public bool ShowProceedNewCancelSO { get; set; } = true;
    }
}
