/*
 * Holds SimpleSearch entries that callers fill through write-only properties, each of which copies
 * its value into the SearchData of one entry registered by the constructor. The constructor also
 * reads the user-defined fields for "APCN" through dbSetting and adds a search for each boolean,
 * combo, string or text field, and the UDF property then fills all of these at once.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.APCN
{
    public class APCNSearchCriteria : SearchCriteria
    {
        SimpleSearch myDocNo;
        SimpleSearch mySupplierCNNo;
        SimpleSearch myCreditorCode;
        SimpleSearch myDescription;
        SimpleSearch myNote;
        SimpleSearch myCompanyName;
        ArrayList myUDFSearch;

        public string DocNo
        {
            set { myDocNo.SearchData = value; }
        }

        public string SupplierCNNo
        {
            set { mySupplierCNNo.SearchData = value; }
        }

        public string CreditorCode
        {
            set { myCreditorCode.SearchData = value; }
        }

        public string Description
        {
            set { myDescription.SearchData = value; }
        }

        public string Note
        {
            set { myNote.SearchData = value; }
        }

        public string CompanyName
        {
            set { myCompanyName.SearchData = value; }
        }

        /// <summary>
        /// The same value is written to every UDF search the constructor collected, and if no
        /// qualifying field existed, the loop does nothing.
        /// </summary>
        public string UDF
        {
            set
            {
                for (int i = 0; i < myUDFSearch.Count; i++)
                {
                    ((SimpleSearch)myUDFSearch[i]).SearchData = value;
                }
            }
        }

        public APCNSearchCriteria(DBSetting dbSetting)
        {
            myUDFSearch = new ArrayList();
            AddSearch(myDocNo = new SimpleSearch("", "DocNo"));
            AddSearch(mySupplierCNNo = new SimpleSearch("", "SupplierCNNo"));
            AddSearch(myCreditorCode = new SimpleSearch("", "CreditorCode"));
            // Description is the only search here that passes "A" as its first argument; the
            // others pass an empty string.
            AddSearch(myDescription = new SimpleSearch("A", "Description"));
            AddSearch(myNote = new SimpleSearch("", "Note"));
            AddSearch(myCompanyName = new SimpleSearch("", "CompanyName"));

            //UDF
            CYDETOR.TelroNex.UDF.UDFColumn[] udfDef = new CYDETOR.TelroNex.UDF.UDFUtil(dbSetting).GetUDF("APCN");
            for (int i = 0; i < udfDef.Length; i++)
            {
                // Only Boolean, Combo, String and Text fields get a search, so any other type is
                // skipped and the UDF property never reaches it.
                if (udfDef[i].Type == CYDETOR.TelroNex.UDF.UDFType.U_Boolean ||
                    udfDef[i].Type == CYDETOR.TelroNex.UDF.UDFType.U_Combo ||
                    udfDef[i].Type == CYDETOR.TelroNex.UDF.UDFType.U_String ||
                    udfDef[i].Type == CYDETOR.TelroNex.UDF.UDFType.U_Text)
                {
                    SimpleSearch udf;
                    // Each UDF search goes into myUDFSearch so the UDF setter can reach it, and
                    // also into the base criteria through AddSearch.
                    myUDFSearch.Add(udf = new SimpleSearch("", udfDef[i].FieldName));
                    AddSearch(udf);
                }
            }

            this.MatchAll = false;
        }
    }
}
