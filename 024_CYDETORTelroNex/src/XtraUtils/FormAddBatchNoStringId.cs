/*
 * Declares the internal message shown when an entered batch number duplicates one that already
 * exists.
 */
#pragma warning disable 0618,1591
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.XtraUtils
{
	#region Localized Usage StringId

	[LocalizableString]
	internal enum FormAddBatchNoStringId
	{
		[DefaultString("Batch No. already exists, please use other value.")] BatchNoAlreadyExists = 0,
	}


	#endregion Localized String
}
