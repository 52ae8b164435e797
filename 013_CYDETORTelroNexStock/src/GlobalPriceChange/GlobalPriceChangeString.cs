/*
 * Localizable message text for opening the Global Price Change window, with one positional
 * placeholder.
 */
namespace CYDETOR.TelroNex.Stock.GlobalPriceChange
{
    [CYDETOR.Localization.LocalizableString]
	public enum GlobalPriceChangeString
	{
        [CYDETOR.Localization.DefaultString("{0} opened Global Price Change window.")]
		OpenedGlobalPriceChangeWindow,
	}
}
