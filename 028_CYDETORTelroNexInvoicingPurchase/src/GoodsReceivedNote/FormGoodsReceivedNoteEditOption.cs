namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote
{
    /// <summary>
    /// What the goods received note entry window offers; the "proceed with a new document after saving" box is
    /// shown unless a caller turns it off (as FormGoodsReturnEditOption does for goods returns).
    /// </summary>
    public class FormGoodsReceivedNoteEditOption
    {
        public bool ShowProceedNewGoodsReceivedNote { get; set; } = true;
    }
}
