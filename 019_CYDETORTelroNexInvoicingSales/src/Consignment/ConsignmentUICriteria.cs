/*
 * Serializable holder of five boolean flags with the same field names as ConsignmentFindCriteria;
 * it holds data only.
 */
using System;

#pragma warning disable 1591    // Disable XML documentation warnings
namespace CYDETOR.TelroNex.Invoicing.Sales.Consignment
{
	[Serializable()]
    public class ConsignmentUICriteria
	{
		public bool Description;
		public bool DocNo;
		public bool DocDate;
		public bool RefDocNo;
		public bool DebtorName;
	}
}
#pragma warning restore 1591    // Restore XML documentation warnings
