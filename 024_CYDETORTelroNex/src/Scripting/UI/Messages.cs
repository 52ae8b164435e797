/*
 * Declares the message identifiers for the script edit, find and replace forms. Each member
 * carries its default English text through its DefaultString attribute, and the three forms share
 * the same not-found text.
 */
#pragma warning disable 0618,1591
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Scripting.UI
{
	#region Localized Usage StringId

	[LocalizableString]
	public enum EditScriptFormStringId
	{
		[DefaultString("Error found.")]ShowMessage_ErrorFound = 0,
		[DefaultString("No Error.")]ShowMessage_NoError,
		/// <summary>
		/// Implicitly numbered 2, counting on from the explicit 0 on the first member.
		/// </summary>
		[DefaultString("The search text is not found.")]ShowMessage_SearchTextNotFound,
	}

	[LocalizableString]
	public enum FindFormStringId
	{
		[DefaultString("The search text is not found.")]ShowMessage_SearchTextNotFound = 0,
	}

	[LocalizableString]
	public enum ReplaceFormStringId
	{
		[DefaultString("The search text is not found.")]ShowMessage_SearchTextNotFound = 0,
	}




	#endregion Localized String
}
