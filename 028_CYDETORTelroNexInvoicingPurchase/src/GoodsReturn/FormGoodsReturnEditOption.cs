/*
 * Holds one edit-form option flag, which starts out true unless set.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn
{
    public class FormGoodsReturnEditOption
    {
        public bool ShowProceedNewGoodsReturn { get; set; } = true;
    }
}
