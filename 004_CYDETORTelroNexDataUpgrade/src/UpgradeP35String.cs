/*
 * Declares the localizable text used by the upgrade screens: confirmations, error and completion
 * messages, button captions and the progress line. Each member's DefaultString is the fallback
 * text, and the LocalizableString attribute marks the enum for lookup through the localization
 * layer. Members whose text contains numbered placeholders expect callers to supply that many
 * arguments when formatting.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraWaitForm;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.DataUpgrade
{
	[LocalizableString]
	public enum UpgradeP35String
	{
		[DefaultString("Do you really want to cancel upgrade?")]
		DoYouReallyWantToCancelUpgrade,

		/// <summary>
		/// Takes two arguments: {0} is the original error message and {1} is the stack trace. The
		/// embedded newlines lay them out on separate lines.
		/// </summary>
		[DefaultString("Unknown error occurs during upgrading. The data may not complete.\nThe original error message is: {0}\n\nStack Trace:\n{1}")]
		UnknownErrorOccursDuringUpgrading,

		[DefaultString("There was error during upgrading, click OK to view the error message.")]
		ThereWasErrorDuringUpgrading,

		[DefaultString("Data upgrading was cancelled by users.")]
		DataUpgradingWasCancelledByUser,

		[DefaultString("This folder does not contain TelroNex Premier 3.5 Database or there are someone still using the database.")]
		FolderDoesNotContainTelroNexPremierDatabaseOrDatabaseStillUsing,

		[DefaultString("This folder does not contain TelroNex XP Database or there are someone still using the database.")]
		FolderDoesNotContainTelroNexXPDatabaseOrDatabaseStillUsing,

		[DefaultString("Your windows security does not allow you to access to TelroNex Database. (Note: Please logon to Windows as Administrator in order to use this function.)")]
		WindowSecurityNotAllowYouAccessDatabase,

		/// <summary>
		/// {0} is filled with the product version the user must open the account book with before
		/// running the recovery step.
		/// </summary>
		[DefaultString("Incorrect Rich Text Field, to solve this problem. Please use {0} and above to open this account book, then run HouseKeeping | Data Recovery | Copy To New Database.")]
		IncorrectRichTextField,

		[DefaultString("{0}, click OK to view the error message.")]
		ClickOKToViewErrMessage,

		[DefaultString("Data upgrading done with error in {0}")]
		DataUpgradingDoneWithError,

		[DefaultString("Data upgrading successfully done in {0}")]
		DataUpgradingSuccessfullyDone,

		/// <summary>
		/// The ampersand marks the next letter as the keyboard access key when the text is used as
		/// a Windows Forms caption. Here that letter is U, and for Cancel it is a.
		/// </summary>
		[DefaultString("&Upgrade")]
		Upgrade,

		[DefaultString("C&ancel")]
		Cancel,

		[DefaultString("This function will delete all existing data. Do you want to continue?")]
		ConfirmMsg_ThisFunctionWillDeleteAllExistingData,

		[DefaultString("This account book has been marked to not allow to upgrade from TelroNex XP or Premier 3.5.")]
		ErrorMsg_NotAllowToUpgradeFromTelroNexXPOrPremier,

		/// <summary>
		/// Takes three arguments: {0} is the item name, {1} the current position and {2} the total.
		/// For example, item "APCN:CN-001" at 3 of 10 gives "Current Progress: APCN:CN-001 (3/10)".
		/// </summary>
		[DefaultString("Current Progress: {0} ({1}/{2})")]
		CurrentProgress
	}
}
