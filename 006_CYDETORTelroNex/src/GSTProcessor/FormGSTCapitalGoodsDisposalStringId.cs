/*
 * Holds two localizable disposal limit errors. {0} takes the maximum allowed amount or tax, so
 * each limit can be reported on its own.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GSTProcessor
{
    [LocalizableString]
    public enum FormGSTCapitalGoodsDisposalStringId
    {
        [DefaultString("The amount of Disposal GST Capital Goods cannot greater than {0}.")]
        ErrorMessage_DisposalAmountCannotGreaterThanMaxAmount,

        [DefaultString("The tax amount of Disposal GST Capital Goods cannot greater than {0}.")]
        ErrorMessage_DisposalTaxAmountCannotGreaterThanMaxTax,
    }
}
