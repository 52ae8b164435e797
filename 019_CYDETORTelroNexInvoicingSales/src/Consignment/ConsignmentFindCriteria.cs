/*
 * Serializable holder of five independent boolean flags for consignment fields (description,
 * document number, date, reference number, debtor name), with no behaviour.
 */
using System;

#pragma warning disable 1591    // Disable XML documentation warnings
namespace CYDETOR.TelroNex.Invoicing.Sales.Consignment
{
	[Serializable()]
	public class ConsignmentFindCriteria
	{
		public bool Description;
		public bool DocNo;
		public bool DocDate;
		public bool RefDocNo;
		public bool DebtorName;
	}
}
#pragma warning restore 1591    // Restore XML documentation warnings
