using System;

namespace CYDETOR.Localization
{
	/// <summary>
	/// SqlManagement String
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("CYDETOR.Util.ResXToEnum", "1.4.0.0")]
	public enum CYDETORStringId
	{
		/// <summary>
		/// Miscellaneous string that Data Package uses
		/// </summary>
		/// <remarks>
		/// Beginning 0x0000
		/// </remarks>
		Misc_Begin = 0x0000,
		//////////////////////////////////////////////////////////////////////////
		// DDLFactory
		//////////////////////////////////////////////////////////////////////////
		/// <summary>DDLFactory : The DDL file you specified is invalid. Try again after specifing valid DDL file.</summary>
		InvalidDDLFile,
		/// <summary>DDLFactory : '{0}' is invalid DDL statement or not supported.\n{1}.</summary>
		InvalidDDLStatement,

		/// <summary>
		/// Error strings
		/// </summary>
		/// <remarks>
		/// Beginning 0x1000
		/// </remarks>
		Error_Begin = 0x0FFF,

		[DefaultString("Do you want to save the changes?")]
		MsgSaveChanges,
		[DefaultString("Do you want to cancel the changes?")]
		MsgCancelChanges,
		[DefaultString("Send to Back")]
		SendToBack,
		[DefaultString("Opened Windows")]
		OpenedWindows,
		[DefaultString("Window")]
		Window,
		[DefaultString("HTML Document")]
		TextHTML,
		[DefaultString("Microsoft Excel Worksheet")]
		TextMicrosoftWorksheet,
		[DefaultString("Plain Text")]
		TextPlainText,
		[DefaultString("XML Document")]
		TextXml,
		[DefaultString("Column Auto Width")]
		XtraGridMenuColumnAutoWidth,
		[DefaultString("Export to Excel (xls)")]
		XtraGridMenuExportToXls,
		[DefaultString("Export to Excel (xlsx)")]
		XtraGridMenuExportToXlsx,
		[DefaultString("Export to RTF")]
		XtraGridMenuExportToRtf,
		[DefaultString("Export to PDF")]
		XtraGridMenuExportToPdf,
		[DefaultString("Export to HTML")]
		XtraGridMenuExportToHTML,
		[DefaultString("Export to Text")]
		XtraGridMenuExportToTxt,
		[DefaultString("Export to XML")]
		XtraGridMenuExportToXml,
		[DefaultString("Print Grid")]
		XtraGridMenuPrintGrid,

		// Maintenance forms (part 017): "delete {0} '{1}'?" with the entity's display name and the record's key
		[DefaultString("Are you sure you want to delete {0} '{1}'?")]
		ConfirmDeleteDocument,
		[DefaultString("Are you sure you want to delete {0} '{1}'?")]
		ConfirmDeleteEntity,
		[DefaultString("Are you sure you want to delete {0} '{1}'?")]
		ConfirmDeleteMessage,
		[DefaultString("Are you sure you want to delete {0} '{1}'?")]
		ConfirmDeleteTemplate,
		[DefaultString("Are you sure you want to delete {0} '{1}'?")]
		ConfirmMsg_DeleteMasterDataConfirmation,
		[DefaultString("Are you sure you want to delete {0} '{1}'?")]
		ConfirmToDelete,
		[DefaultString("Are you sure you want to delete {0} '{1}'?")]
		ConfirmToXYZ,
		[DefaultString("Are you sure you want to delete {0} '{1}'?")]
		Confirm_Delete_NamedByKey,
		[DefaultString("Are you sure you want to delete {0} '{1}'?")]
		Code_DeleteConfirm,
		[DefaultString("Are you sure you want to delete {0} '{1}'?")]
		AreYouSureYouWantToDeleteArgs1ArgsArgs2,
		[DefaultString("Are you sure you want to delete {0} '{1}'?")]
		AreYouSureYouWantToDeleteThisRecord,
		[DefaultString("Are you sure you want to delete {0} '{1}'?")]
		DeleteConfirmationMessageFormat2,
		[DefaultString("Are you sure you want to delete {0} '{1}'?")]
		DisplayConfirmationMessageToDeleteDocument,
		[DefaultString("Are you sure you want to delete {0} '{1}'?")]
		Message_AreYouSureRecordDelete,
		[DefaultString("Are you sure you want to delete {0} '{1}'?")]
		MsgConfirmDelete,
		[DefaultString("Are you sure you want to delete {0} '{1}'?")]
		RecordARecord1YouWantToDelete,
		[DefaultString("Are you sure you want to delete {0} '{1}'?")]
		TheItemIdQuestionDelete,
		[DefaultString("Are you sure you want to delete {0} '{1}'?")]
		UsersMaint_AreYouSureToDelete,
		[DefaultString("Are you sure you want to delete {0} '{1}'?")]
		GenericDeleteConfirmMessage,

		// Account books, backup and restore (parts 009 and 014)
		[DefaultString("The database server does not respond. Check the server name and password.")]
		DatabaseServerNoResponse,
		[DefaultString("No")]
		Display_No,
		[DefaultString("Yes")]
		Display_Yes,
		[DefaultString("The user ID or password is not correct.")]
		Err_UserIDPasswordIsNotCorrect,
		[DefaultString("Wrong password.")]
		WrongPassword,
		[DefaultString("Cannot connect to the database server. Check the server name and password.")]
		ErrorMessage_CheckDBServerFailed,
		[DefaultString("The server or the database does not exist.")]
		ErrorMessage_ServerDatabaseNotExist,
		[DefaultString("Cannot connect to the database server.")]
		ReportErrorMessage,
		[DefaultString("Cannot access the remote SQL Server.")]
		ErrorMessage_RemoteSQLSvrCannotAccess,
		[DefaultString("The SQL Server backup file is not found.")]
		ErrorMessage_SQLBackupFileNotFound,
		[DefaultString("Cannot get the file size.")]
		ErrorMessage_CannotGetFileSize,
		[DefaultString("Cannot create the directory.")]
		ErrorMessage_CannotCreateDirectory,
		[DefaultString("Cannot create the backup or restore directory.")]
		ErrorMessage_CreateBackupOrRestoreDierctoryError,
		[DefaultString("No read or write permission to copy '{0}' to '{1}'.")]
		ErrorMessage_NoWriteReadPermissionInDestinationFolder,
		[DefaultString("The path and file name are too long; try a shorter path.")]
		ErrorMessage_PathAndFilenameTooLongTryToShorterPath,
		[DefaultString("The directory is not found.")]
		ErrorMessage_DirectoryNotFound,
		[DefaultString("The file to copy is not found.")]
		ErrorMessage_FileNotFoundWhenCopyError,
		[DefaultString("Cannot copy '{0}' to '{1}': the file already exists.")]
		ErrorMessage_FileIsAlreadyExistCannotOverwrite,
		[DefaultString("Unexpected error: {0}")]
		ErrorMessage_UnknownException,
		[DefaultString("No write permission in '{0}'.")]
		ErrorMessage_NoWritePermissionInFolder,
		[DefaultString("The directory of the file to delete is not found.")]
		ErrorMessage_DeleteFileDirectoryNotFound,
		[DefaultString("Cannot delete the database file '{0}'.")]
		ErrorMessage_CannotDeleteDatabaseFile,
		[DefaultString("No write access to '{0}' or '{1}'.")]
		ErrorMessage_NoWriteAccessToPath,
		[DefaultString("The path contains an invalid character or is too long.")]
		ErrorMessage_PathContainsInvalidCharacterOrTooLong,
		[DefaultString("The path cannot be found.")]
		ErrorMessage_PathCannotBeFound,
		[DefaultString("The file is not found.")]
		ErrorMessage_FileNotFound,
		[DefaultString("'{0}' or '{1}' is locked by another program.")]
		ErrorMessage_FileHaveBeenLocked,
		[DefaultString("Copying the file failed: {0}")]
		ErrorMessage_FileCopyProcessFail,
		// The login window's account book list shows each book's registration with these.
		[DefaultString("Registered")]
		ShowMessage_Registered,
		[DefaultString("Not Registered")]
		ShowMessage_NotRegistered,

		/// <summary>
		/// Debug string
		/// </summary>
		/// <remarks>
		/// Beginning 0x2000
		/// </remarks>
		Debug_Begin = 0x1FFF,
		// The sales documents' grids' names for the yes/no display texts.
		Yes = Display_Yes, No = Display_No, YesText = Display_Yes, NoText = Display_No, YesString = Display_Yes, NoString = Display_No, YesNo_Yes = Display_Yes, YesNo_No = Display_No,
		// The name 012's stock adjustment gives the document delete prompt (alias, same value).
		ConfirmMessage_DeleteDocument = ConfirmDeleteDocument,
		// The GST processor's (006) names for the delete prompt and the rejected-password messages.
		ShowConfirmMessage_ReallyDeleteItem = ConfirmDeleteEntity, ShowErrorMessage_InvalidPassword = WrongPassword, PasswordIncorrect = WrongPassword, InvalidUserIDOrPassword = Err_UserIDPasswordIsNotCorrect,
		// 016's start: the consolidation database server cannot be reached.
		Message_UnableToAccessDBServer = ErrorMessage_CheckDBServerFailed,
	}
}
