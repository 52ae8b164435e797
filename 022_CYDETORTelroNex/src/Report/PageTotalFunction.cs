/*
 * Sums a subtotal column separately for each report page and writes that sum, formatted as
 * currency, into a chosen label as the label prints. The constructor hooks the label's PrintOnPage
 * event, then finds the subtotal control by the given name or, failing that, by trying a fixed
 * sequence of data-member bindings. While rows print, the subtotal control's BeforePrint handler
 * stores the row's DtlType in the control's Tag. When the label prints on a page, its handler
 * walks that page's bricks and adds the numeric text of every brick owned by the subtotal control,
 * skipping bricks whose value is "S". RemoveFunction detaches the label's handler.
 */
using System;
using System.Text;
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.Report
{
	public class PageTotalFunction : ITagFunction
	{				
		#region Private Fields
        /// <summary>
        /// Label that receives the page total; its PrintOnPage event triggers the summing for each
        /// page.
        /// </summary>
        private XRControl myLabel;
		private BaseReport myReport;		
        private CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        /// <summary>
        /// Stays null when no subtotal control is found, and Label_PrintOnPage then leaves the
        /// label unchanged.
        /// </summary>
        private XRControl mySubTotalCtrl;
        /// <summary>
        /// When non-empty, the subtotal control is looked up by this name and the data-member
        /// search is skipped.
        /// </summary>
        private string myControlName = "";
		#endregion
		
		public PageTotalFunction(BaseReport report, XRControl label, string controlName)
		{
            this.myReport = report;
            this.myLabel = label;
			this.myLabel.PrintOnPage += new PrintOnPageEventHandler(Label_PrintOnPage);
            myControlName = controlName;
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(report.DBSetting);
            FindSubTotalControl();
		}

        /// <summary>
        /// Unhooks the label handler and clears the report and label references, so the label stops
        /// being filled on later prints.
        /// </summary>
        public void RemoveFunction()
        {
            myLabel.PrintOnPage -= new PrintOnPageEventHandler(Label_PrintOnPage);            
			myReport = null;
            this.myLabel = null;
        }

        private void FindSubTotalControl()
        {            
            // First binding tried; it is also the one reported in the debug message when no
            // control matches.
            string dataMember = "Master.MasterDetailRelation.SubTotal";
            string bindingProperty = "Text";

            XRControl subTotalCtrl;
            if (myControlName.Length > 0)
            {
                subTotalCtrl = myReport.FindControl(myControlName, true);
            }
            else
            {                
                // Fallbacks run in order SubTotal, SG_SubTotal, SubTotalExTax, SG_SubTotalExTax,
                // SubTotalWithTax, SG_SubTotalWithTax, and the first match wins.
                subTotalCtrl = BaseReport.FindControlByDataMember(myReport, dataMember, bindingProperty);
                if (subTotalCtrl == null)
                {
                    subTotalCtrl = BaseReport.FindControlByDataMember(myReport, "Master.MasterDetailRelation.SG_SubTotal", bindingProperty);
                }
                if (subTotalCtrl == null)
                {
                    subTotalCtrl = BaseReport.FindControlByDataMember(myReport, "Master.MasterDetailRelation.SubTotalExTax", bindingProperty);
                }
                if (subTotalCtrl == null)
                {
                    subTotalCtrl = BaseReport.FindControlByDataMember(myReport, "Master.MasterDetailRelation.SG_SubTotalExTax", bindingProperty);
                }
                if (subTotalCtrl == null)
                {
                    subTotalCtrl = BaseReport.FindControlByDataMember(myReport, "Master.MasterDetailRelation.SubTotalWithTax", bindingProperty);
                }
                if (subTotalCtrl == null)
                {
                    subTotalCtrl = BaseReport.FindControlByDataMember(myReport, "Master.MasterDetailRelation.SG_SubTotalWithTax", bindingProperty);
                }
            }
         
            // A missing control is reported only in debug mode; otherwise the function silently
            // stays inactive.
            if (subTotalCtrl == null)
            {
                if (myReport.EnableDebugMode)
                {
                    if (myControlName.Length > 0)
                    {
                        CYDETOR.Application.AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(TelroNexReportStringId.UnableToFindSubTotalControlFromControlName, myControlName));
                    }
                    else
                    {
                        CYDETOR.Application.AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(TelroNexReportStringId.UnableToFindSubTotalControlFromDataMember, dataMember, bindingProperty));
                    }
                }
                return;
            }
            this.mySubTotalCtrl = subTotalCtrl;
            mySubTotalCtrl.BeforePrint += new PrintEventHandler(SubTotalCtrl_BeforePrint);
        }

        private void SubTotalCtrl_BeforePrint(object sender, PrintEventArgs e)
        {
            XRControl ctrl = (XRControl)sender;
            // Runs once per printed row; Label_PrintOnPage later reads this value back from each
            // brick's Value to decide whether to skip it.
            ctrl.Tag = ctrl.Report.GetCurrentColumnValue("DtlType");
        }

        private void Label_PrintOnPage(object sender, PrintOnPageEventArgs e)
        {   
            if (mySubTotalCtrl == null)
            {
                return;
            }

            // Stays zero when the page index is out of range or no brick matches, so the label
            // then shows a formatted zero.
            decimal total = 0;
            if (e.PageIndex < myReport.PrintingSystem.Document.Pages.Count)
            {                                          
                DevExpress.XtraPrinting.BrickEnumerator enumerator = myReport.PrintingSystem.Document.Pages[e.PageIndex].GetEnumerator();                            
                while (enumerator.MoveNext())
                {
                    DevExpress.XtraPrinting.VisualBrick brick = enumerator.Current as DevExpress.XtraPrinting.VisualBrick;                    
                  
                    // Bricks with no value get "N", which is not "S", so they are still counted.
                    string brickValue = "N";
                    if (brick != null && brick.Value != null)
                    {
                        brickValue = brick.Value.ToString();
                    }

                    decimal val;
                    // For example, subtotal bricks reading 12.50 and 7.50, plus one whose value is
                    // "S" reading 20.00, give a total of 20.00; empty or non-numeric text is
                    // skipped, and parsing follows the current culture.
                    if (brick != null && brick.BrickOwner == mySubTotalCtrl && brickValue != "S" && brick.Text.Length > 0 && Decimal.TryParse(brick.Text, out val))
                    {                        
                        total += val;                                                                        
                    }
                }                          
            }
            ((XRControl)sender).Text = myDecimalSetting.FormatCurrency(total);
        }
	}    
}
