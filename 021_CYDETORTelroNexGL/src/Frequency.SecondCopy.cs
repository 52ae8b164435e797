/*
 * Frequency options for journal view configuration, with upper-case default texts. The values are
 * explicit, from 0 to 7, so reordering the members leaves their numbers unchanged.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL
{
	#region Journal View Configuration - Frequency Option

	[LocalizableString]
	public enum Frequency
	{
		
		[DefaultString("DAILY")]
		Daily = 0,
		
		[DefaultString("WEEKLY")]
		Weekly = 1,
		
		[DefaultString("BIWEEKLY")]
		BiWeekly = 2,
		
		[DefaultString("MONTHLY")]
		Monthly = 3,
		
		[DefaultString("QUARTERLY")]
		Quarterly = 4,
		
		[DefaultString("YEARLY")]
		Yearly = 5,
        
        /// <summary>
        /// OneTime and HalfYearly come after Yearly, with values 6 and 7.
        /// </summary>
        [DefaultString("ONETIME")]
		OneTime = 6,

        [DefaultString("HALFYEARLY")]
		HalfYearly = 7
	}
	#endregion

}
