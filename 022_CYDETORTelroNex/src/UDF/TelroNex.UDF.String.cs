/*
 * Holds the localizable caption id for "User Defined Field", value 0.
 */
namespace CYDETOR.TelroNex.UDF {
	using CYDETOR.Localization;

	#region UDFUtilStringId
	[LocalizableString]
	internal enum UDFUtilStringId
	{
		[DefaultString("User Defined Field")]
		UserDefinedField = 0
	}
	#endregion
}
