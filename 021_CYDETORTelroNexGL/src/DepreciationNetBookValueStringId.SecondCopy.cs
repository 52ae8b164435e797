/*
 * Lists the localizable texts for the depreciation and net book value inquiry: a pair of captions
 * for hiding and showing options, and two activity messages that each take one value in {0}.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL
{
	#region DepreciateAndNetBookValueStringId

	[LocalizableString]
	public enum DepreciationNetBookValueStringId
	{
		[DefaultString("Hide &Options")]
		Code_HideOptions,

		[DefaultString("Show &Options")]
		Code_ShowOptions,

		[DefaultString("{0} opened Depreciation & Net Book Value window.")]
		OpenedDepreciationNetBookValueWindow,

		[DefaultString("{0} inquired on Depreciation & Net Book Value.")]
		InquiredDepreciationNetBookValue
	}

	#endregion
}
