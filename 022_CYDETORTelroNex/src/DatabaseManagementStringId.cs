using CYDETOR.Localization;

namespace CYDETOR.TelroNex
{
	/// <summary>
	/// Specifies the database management string Id.
	/// </summary>
	[LocalizableString]
	internal enum DatabaseManagementStringId
	{
		/// <summary>
		/// Your windows system security does not allow you to create Database Management File, so the program will close gracefully. (Note: Please login to Windows as Administrator in order to use this program.)
		/// </summary>
		[DefaultString("Your windows system security does not allow you to create Database Management File, so the program will close gracefully. (Note: Please login to Windows as Administrator in order to use this program.)")]
		CreateDeniedToDMF
	}
}
