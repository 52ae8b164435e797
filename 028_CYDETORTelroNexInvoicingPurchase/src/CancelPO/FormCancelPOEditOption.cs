namespace CYDETOR.TelroNex.Invoicing.Purchase.CancelPO
{
    /// <summary>
    /// What the cancelled purchase order entry window offers; the "proceed with a new document after saving" box is
    /// shown unless a caller turns it off (as FormGoodsReturnEditOption does for goods returns).
    /// </summary>
    public class FormCancelPOEditOption
    {
        public bool ShowProceedNewCancelPO { get; set; } = true;
    }
}
