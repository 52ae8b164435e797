/*
 * Enumerates countries and currency regions, each member carrying a DefaultString text and the
 * enum marked LocalizableString for the CYDETOR.Localization library. Members get implicit values
 * in declaration order, starting at 0, except None, which is fixed at -1 so it never collides with
 * a country number.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex
{
	/// <summary>
	/// Specifies the country option.
	/// </summary>
	[LocalizableString]
	public enum CountryOption
	{
		/// <summary>
		/// First member, so value 0; each following member is one higher, making International 1
		/// and Singapore 2.
		/// </summary>
		[DefaultString("Malaysia")]
		Malaysia
		,
		[DefaultString("International")]
		International
		,
		[DefaultString("Singapore")]
		Singapore
		,
		[DefaultString("Brunei")]
		Brunei
		,
		[DefaultString("Indonesia")]
		Indonesia
		,
		[DefaultString("Thailand")]
		Thailand
		,
		[DefaultString("Philippines")]
		Philippines
		,
		[DefaultString("Vietnam")]
		Vietnam
		,
		[DefaultString("Myanmar")]
		Myanmar
		,
		[DefaultString("Cambodia")]
		Cambodia
		,
		[DefaultString("Laos")]
		Laos
		,
		[DefaultString("China")]
		China
		,
		[DefaultString("Hong Kong")]
		HongKong
		,
		[DefaultString("Macau")]
		Macau
		,
		[DefaultString("Taiwan")]
		Taiwan
		,
		[DefaultString("South Africa")]
		SouthAfrica
		,
		[DefaultString("United States of America")]
		USA
		,
		[DefaultString("United Kingdom")]
		UK
		,
		/// <summary>
		/// Value 18; its display text names a currency area, not a single country.
		/// </summary>
		[DefaultString("European EURO")]
		EURO
		,
		[DefaultString("Australia")]
		Australia
		,
		[DefaultString("New Zealand")]
		NewZealand
		,
		[DefaultString("Japan")]
		Japan
		,
		[DefaultString("South Korea")]
		SouthKorea
		,
		[DefaultString("Russia")]
		Russia
		,
		[DefaultString("Brazil")]
		Brazil
		,
		[DefaultString("India")]
		India
		,
		[DefaultString("Iran")]
		Iran
		,
		[DefaultString("Switzerland")]
		Switzerland
		,
		[DefaultString("Sweden")]
		Sweden
		,
		[DefaultString("Central African Republic")]
		CentralAfricanRepublic
		,
		/// <summary>
		/// Value 30; here too the text names a currency rather than a country.
		/// </summary>
		[DefaultString("United Arab Emirates Dirham")]
		UnitedArabEmiratesDirham
		,
		[DefaultString("Papua New Guinea")]
		PapuaNewGuinea
		,
		[DefaultString("Qatar")]
		Qatar
		,
		[DefaultString("Tanzania")]
		Tanzania
		,
		[DefaultString("Ghana")]
		Ghana
		,
		[DefaultString("Poland")]
		Poland
		,
		[DefaultString("Ethiopia")]
		Ethiopia
		,
		[DefaultString("Kenya")]
		Kenya
		,
		[DefaultString("Uganda")]
		Uganda
		,
		[DefaultString("Sudan")]
		Sudan
		,
		[DefaultString("Zambia")]
		Zambia
		,
		[DefaultString("Nigeira")]
		Nigeira
		,
		[DefaultString("West Africa")]
		WestAfrica
		,
		[DefaultString("Saudi Arabia")]
		SaudiArabia
		,
		[DefaultString("Canada")]
		Canada
		,
		[DefaultString("Nepal")]
		Nepal
		,
		[DefaultString("Moroccan")]
		Moroccan
		,
		[DefaultString("Kuwaiti")]
		Kuwaiti
		,
		/// <summary>
		/// Value 48, the last implicit number; a member added after it takes 49 and leaves earlier
		/// values unchanged, while one inserted above shifts every member below it.
		/// </summary>
		[DefaultString("Omani")]
		Omani
		,
		/// <summary>
		/// A registration code tied to no country (accepted whatever the system currency, see
		/// FormEnterRegistrationCode); -1, so it numbers no country.
		/// </summary>
		[DefaultString("None")]
		None = -1
	}
}
