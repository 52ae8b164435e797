/*
 * Progress-callback delegates, option enumerations and exception types shared by the TelroNex data
 * upgrade code. The two delegates let the upgrader report progress without knowing how it is
 * shown. ImportARAPOption decides which AR/AP source documents an upgrade pass reads. Each
 * exception class builds its message from a localized UpgraderString entry, so callers pass no
 * message text.
 */
using System;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Controls;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.GL;
using System.Data;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.APCN;
using System.Data.SqlClient;
using System.Data.Odbc;
using CYDETOR.TelroNex.Manufacturing;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn;
using CYDETOR.TelroNex.Stock;

namespace CYDETOR.TelroNex.DataUpgrade
{
	#region Event Delegates
	/// <summary>
	/// Callback delegate to show upgrade progress
	/// </summary>
	public delegate void ShowUpgradeProgressDelegate(int maxItem, int currentItem, string itemName);

	/// <summary>
	/// Callback delegate to show major upgrade progress
	/// </summary>
	public delegate void ShowMajorUpgradeProgressDelegate(int rowIndex);
	#endregion Event Delegates

	#region Enumerations
	/// <summary>
	/// Kinds of journal entry the upgrade distinguishes.
	/// </summary>
	public enum JournalEntryType
	{
		PaymentMethod, JournalEntry, ARInvoiceDN, APInvoiceDN
	}

	/// <summary>
	/// UpgraderSQL.UpgradeAPCN treats SmartImportARAP specially: it reads only source rows with no
	/// Source or dated before the fiscal year's actual data start, and it leaves alone target
	/// documents whose net total and date already match.
	/// </summary>
	public enum ImportARAPOption
	{
		ImportPastARAPOnly, SmartImportARAP, AlwaysImportARAP
	}
	#endregion Enumerations

	#region Exceptions
	/// <summary>
	/// Marked serializable so the exception can be serialized with the AppException base type.
	/// </summary>
	[Serializable]
	public class OpenTelroNexDatabaseException : CYDETOR.Application.AppException
	{
		/// <summary>
		/// Keeps the underlying failure as the inner exception, while the message itself is always
		/// the fixed localized text.
		/// </summary>
		public OpenTelroNexDatabaseException(Exception innerException)
			: base(Localizer.GetString(UpgraderString.CantOpenTelroNexDatabase), innerException)
		{
		}
	}

	[Serializable]
	public class InvalidRichTextFieldException : CYDETOR.Application.AppException
	{
		/// <summary>
		/// Takes no arguments, so the message never names the offending field.
		/// </summary>
		public InvalidRichTextFieldException()
			: base(Localizer.GetString(UpgraderString.IncorrectRichTextField))
		{
		}
	}
	[Serializable]
	public class InvalidP35DatabaseException : CYDETOR.Application.AppException
	{
		public InvalidP35DatabaseException()
			: base(Localizer.GetString(UpgraderString.InvalidTelroNexPremierDatabase))
		{
		}
	}

	[Serializable]
	public class InvalidXPDatabaseException : CYDETOR.Application.AppException
	{
		public InvalidXPDatabaseException()
			: base(Localizer.GetString(UpgraderString.InvalidTelroNexXPDatabase))
		{
		}
	}

	[Serializable]
	public class TelroNexDBAccessDeniedException : CYDETOR.Application.AppException
	{
		public TelroNexDBAccessDeniedException()
			: base(Localizer.GetString(UpgraderString.AccessDeniedToTelroNexDatabase))
		{
		}
	}
	#endregion
}
