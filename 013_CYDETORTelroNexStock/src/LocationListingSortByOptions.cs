/*
 * Lists the two sort choices for a location listing, Location (0) and Description (1), with
 * display text.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
	[LocalizableString]
	public enum LocationListingSortByOptions
	{

		[DefaultString("Location")]
		Location,

		[DefaultString("Description")]
		Description
	}
}
