/*
 * Before a manufacturing document report prints, builds a formatter from the report's database
 * setting, maps column names to date, quantity, amount and unit-cost formats, then applies the
 * formatter to the report.
 */
using System.Drawing.Printing;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.Manufacturing
{
    public abstract class ManufacturingDocumentReportTypeHandler : BaseReportTypeHandler
    {
    	public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
			// The cast to BaseReport throws for any report that does not derive from it.
			ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);

			formatter.AddColumnFormat("DocDate", FormatStringType.Date);
			
			formatter.AddColumnFormat(new string[] {"FromQty", "ToQty", "Qty", "TransferedQty", "OutstandingQty", "Rate", "UOMRate", "UOMBalQty", "LocationBalQty", "BatchBalQty"},                  
			                     FormatStringType.Quantity);
			
			formatter.AddColumnFormat(new string[] {"Total", "NetTotal", "Subtotal"},                  
			                     FormatStringType.Amount);
			
			formatter.AddColumnFormat(new string[] {"UnitCost", "OldCost", "NewCost", "AssemblyCost", "ItemCost", "OverheadCost", "SubTotalCost", "UOMCost", "UpToDateCost", "CostVariance"},                  
			                     FormatStringType.UnitCost);
            
			formatter.InitReport(report);
        }        
    }
}
