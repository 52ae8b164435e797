/*
 * Holds the stock assembly report filters and renders them as printable text lines. The
 * constructor points the date and document number filters at columns of the ASM table and starts
 * with no dismantled filtering. ReadableTextArray turns the date, document number, cancelled and
 * dismantled settings plus sort and grouping into the lines a report prints as its criteria.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Manufacturing.StockAssembly
{
    [Serializable]
    public class StockAssemblyReportingCriteria : StockReportingCriteria
    {
        /// <summary>
        /// Starts as NoFilter from the constructor.
        /// </summary>
        protected DismantledOption myDismantledOption;

        public DismantledOption DismantledOption
        {
            get { return myDismantledOption; }
            set { myDismantledOption = value; }
        }

        /// <summary>
        /// Builds the criteria lines: filter entries first, with "Filter Options: " on the first
        /// and indentation on the rest, then one sort line and one group line.
        /// </summary>
        public override string[] ReadableTextArray
        {
            get
            {
                System.Collections.ArrayList alFilterTemp = new System.Collections.ArrayList();

                // Empty for the first entry and fifteen spaces afterwards, so only the first
                // filter line lacks the indent.
                string result = "";

                string str = myDateFilter.BuildReadableText(false);
                if (str.Length > 0)
                {
                    alFilterTemp.Add(result + "Report Date: " + str);
                    result = "               ";
                }

                str = myDocumentNoFilter.BuildReadableText(false);
                if (str.Length > 0)
                {
                    alFilterTemp.Add(result + str);
                    result = "               ";
                }

                // One cancelled-status line is added on every path, including Show All.
                if (myIsPrintCancelled == CancelledDocumentOption.ShowUncancelledDocuments)
                {
                    alFilterTemp.Add(result + "Cancelled Status: Show Uncancelled");
                    result = "               ";
                }
                else if (myIsPrintCancelled == CancelledDocumentOption.ShowCancelledDocuments)
                {
                    alFilterTemp.Add(result + "Cancelled Status: Show Cancelled");
                    result = "               ";
                }
                else
                {
                    alFilterTemp.Add(result + "Cancelled Status: Show All");
                    result = "               ";
                }

                if (myDismantledOption == DismantledOption.NoFilter)
                {
                    alFilterTemp.Add(result + "Dismantled Option: No Filter");
                    result = "               ";
                }
                else if (myDismantledOption == DismantledOption.ShowDismantled)
                {
                    alFilterTemp.Add(result + "Dismantled Option: Show Dismantled Stock Assembly");
                    result = "               ";
                }
                else
                {
                    // This branch covers ShowNonDismantled and any other value not matched above.
                    alFilterTemp.Add(result + "Dismantled Option: Show Non-Dismantled Stock Assembly");
                    result = "               ";
                }

                System.Collections.ArrayList alTemp = new System.Collections.ArrayList();
                if (alFilterTemp.Count == 0)
                    alTemp.Add("Filter Options: No Filter");
                else
                {
                    // With a date filter text "X" and default options this gives "Filter Options:
                    // Report Date: X", then " " plus fifteen spaces plus "Cancelled Status: Show
                    // All".
                    for (int i = 0; i < alFilterTemp.Count; i++)
                    {
                        string strTemp = alFilterTemp[i].ToString();
                        if (i == 0)
                            alTemp.Add("Filter Options: " + strTemp);
                        else
                            alTemp.Add(" " + strTemp);
                    }
                }

                // Only the exact value "Date" reads as document date; every other value prints as
                // document number.
                if (mySortBy == "Date")
                    alTemp.Add("Report Options: Sort By: Document Date");
                else
                    alTemp.Add("Report Options: Sort By: Document No");

                alTemp.Add("                Group By: " + myGroupBy);

                return (string[])alTemp.ToArray(typeof(string));
            }
        }

        public StockAssemblyReportingCriteria()
        {
            myDismantledOption = DismantledOption.NoFilter;

            // Both filters use the ASM alias, the same alias the where-clause builder uses for the
            // cancelled condition.
            myDateFilter = new Filter("ASM", "DocDate", Localizer.GetString(StockAssemblyString.DocDate), FilterControlType.DateSelection);
            myDocumentNoFilter = new Filter("ASM", "DocNo", Localizer.GetString(StockAssemblyString.DocNo), FilterControlType.DocNoSelection);
        }
    }
}
