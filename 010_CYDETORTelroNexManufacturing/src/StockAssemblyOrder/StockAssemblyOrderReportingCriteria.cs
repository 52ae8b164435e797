/*
 * Configures stock reporting criteria for assembly orders. The constructor replaces the inherited
 * date and document-number filters with filters on the ASMORDER table's DocDate and DocNo columns,
 * with localized captions. The date uses a range control.
 */
#region Using
using System;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Stock;
#endregion

namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{
    #region StockAssemblyOrderReportingCriteria Class
    [Serializable()]
	public class StockAssemblyOrderReportingCriteria : StockReportingCriteria
	{
		#region Constructors
		public StockAssemblyOrderReportingCriteria()
		{
			myDateFilter = new Filter("ASMORDER", "DocDate", Localizer.GetString(StockAssemblyOrderStringId.DocDate), FilterControlType.DateRange);
			myDocumentNoFilter = new Filter("ASMORDER", "DocNo", Localizer.GetString(StockAssemblyOrderStringId.DocNo), FilterControlType.ProgrammaticalSingleObjectWithDesc);
		}
		#endregion
	}
	#endregion
}
