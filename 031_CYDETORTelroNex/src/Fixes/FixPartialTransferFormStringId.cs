/*
 * Declares localizable texts for a partial transfer fix for empty item codes: a success message,
 * one Fixing text for each listed document code, a Done text, and an over-transfer notice.
 */
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Utils;
using System.Data.Common;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Invoicing.Sales;

namespace CYDETOR.TelroNex.Fixes
{
	[LocalizableString]
	public enum FixPartialTransferFormStringId
	{
		[DefaultString("Fix Partial Transfer Problem for Empty Item Code completed successfully.")]
		ShowMessage_SuccessFixPartialTransProb,

		[DefaultString("Fixing QT")]
		FixingQT,

		[DefaultString("Fixing SO")]
		FixingSO,

		[DefaultString("Fixing DO")]
		FixingDO,

		[DefaultString("Fixing IV")]
		FixingIV,

		[DefaultString("Fixing RQ")]
		FixingRQ,

		[DefaultString("Fixing PO")]
		FixingPO,

		[DefaultString("Fixing GR")]
		FixingGR,

		[DefaultString("Fixing PI")]
		FixingPI,

		[DefaultString("Done")]
		Done,

		/// <summary>
		/// The {0} argument lands directly before "Is" with no space between them, so any separator
		/// must be part of the argument itself.
		/// </summary>
		[DefaultString("{0}Is over transfered")]
		IsOverTransfered,
	}
}
