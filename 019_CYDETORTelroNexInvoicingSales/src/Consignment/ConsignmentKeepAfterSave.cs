/*
 * Serializable holder of two boolean settings and one integer height, with no methods and no
 * validation of the values.
 */
using System;

#pragma warning disable 1591    // Disable XML documentation warnings
namespace CYDETOR.TelroNex.Invoicing.Sales.Consignment
{
	[Serializable()]
	public class ConsignmentKeepAfterSave
	{
		public bool CheckKeepAfterSave;
		public bool MaximizeWindow;
		public int InstantInfoHeight;
	}
}
#pragma warning restore 1591    // Restore XML documentation warnings
