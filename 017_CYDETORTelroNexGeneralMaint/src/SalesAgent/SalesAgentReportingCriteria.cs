/*
 * Search criteria for the sales agent listing: one filter on the SalesAgent column plus sort,
 * show-criteria and report-type options. ReadableTextArray turns these into the lines stored in
 * the report's Report Option table. The constructor sets the defaults used when nothing has been
 * changed.
 */
using System;
using System.Data;
using System.Text;
using System.Collections;
using CYDETOR.TelroNex;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;



namespace CYDETOR.TelroNex.GeneralMaint.SalesAgent
{
    [Serializable()]
    public class SalesAgentReportingCriteria : SearchCriteria
    {
        protected Filter mySalesAgentFilter;        

 
        protected bool myShowCriteria;

        protected string mySortBy;

        protected int myReportTypeOption;

        public Filter SalesAgentFilter
        {
            get { return mySalesAgentFilter; }
        }

  

 

 
        public string SortBy
        {
            get { return mySortBy; }
            set { mySortBy = value; }
        }

        public int ReportTypeOption
        {
            get { return myReportTypeOption; }
            set { myReportTypeOption = value; }
        }


        public bool IsShowCriteria
        {
            get { return myShowCriteria; }
            set { myShowCriteria = value; }
        }

        public string[] ReadableTextArray
        {
            get
            {
                ArrayList al = new ArrayList();

              

     

                // Only the sales agent filter's text is collected. An empty text gives "Filter
                // Options: No Filter"; otherwise the first item is prefixed with "Filter Options:
                // " and any later item with a space.
                string salesAgentText = mySalesAgentFilter.BuildReadableText(false);
                if (salesAgentText.Length > 0)
                {
                    al.Add(salesAgentText);
                } 



                ArrayList modifiedText = new ArrayList();

                if (al.Count == 0)
                {
                    modifiedText.Add( "Filter Options: No Filter");
                }
                else
                {
                    for (int i = 0; i < al.Count; i++)
                    {
                        string item = al[i].ToString();
                        if (i == 0)
                        {
                            modifiedText.Add("Filter Options: " + item);
                        }
                        else
                        {
                            modifiedText.Add(" " + item);
                        }
                    }
                }

                                



                // Any SortBy other than "Sales Agent" is reported as Description. This matches the
                // search, which sorts by Description for every other non-empty value.
                if (mySortBy == "Sales Agent")
                    modifiedText.Add("Report Options: Sort By: Sales Agent");
                else
                    modifiedText.Add("Report Options: Sort By: Description");



                return (string[])modifiedText.ToArray(System.Type.GetType("System.String"));

            }
        }



        public SalesAgentReportingCriteria()
            : base()
        {

            // Defaults: filter on the SalesAgent column using the SalesAgent filter control, show
            // the criteria, and sort by code. KeepSearchResult is false, so each search replaces
            // earlier results.
            mySalesAgentFilter = new Filter(
            "SalesAgent",
            "SalesAgent",
            Localizer.GetString(GeneralMaintStringId.SalesAgent),
            FilterControlType.SalesAgent);


             

 
            myShowCriteria = true;

            mySortBy = "Sales Agent";

            KeepSearchResult = false;

        }
    }

}
