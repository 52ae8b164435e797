/*
 * Builds a quick creditor search in which one typed value is checked against several columns at
 * once. The constructor creates a SimpleSearch for each fixed column and for each user-defined
 * creditor field of a text-like type. It adds each search to the base class and keeps a reference
 * to it in a field. The write-only properties then push a value into those stored searches, and
 * several of them fan one value out to more than one column.
 */
using System;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using System.Collections;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.Creditor
{
    public class CreditorSearchCriteria: SearchCriteria
    {
        /// <summary>
        /// Each field holds the same SimpleSearch instance that was added to the base class, so
        /// setting SearchData through a field changes the added search directly.
        /// </summary>
        private SimpleSearch myCompanyName;
        private SimpleSearch myCompanyName2;
        private SimpleSearch myAccNo;
        private SimpleSearch myAttention;
        private SimpleSearch myBusinessNature;
        private SimpleSearch myPhone1;
        private SimpleSearch myPhone2;
        private SimpleSearch myFax1;
        private SimpleSearch myFax2;
        private SimpleSearch myEmailAddress;
        private SimpleSearch myNote;
        private SimpleSearch myAddress1;
        private SimpleSearch myAddress2;
        private SimpleSearch myAddress3;
        private SimpleSearch myAddress4;
        /// <summary>
        /// Holds only the user-defined field searches made in the constructor; it stays empty when
        /// the creditor has no user-defined field of a qualifying type.
        /// </summary>
        private ArrayList myUDFSearch;

        /// <summary>
        /// Write-only; one value goes to both the CompanyName and Desc2 searches, so a name typed
        /// once is searched in the first and second company name alike.
        /// </summary>
        public string CompanyName
        {
            set
            {
                myCompanyName.SearchData = value;
                myCompanyName2.SearchData = value;
            }
        }

        public string AccNo
        {
            set
            {
                myAccNo.SearchData = value;
            }
        }

        public string Attention
        {
            set
            {
                myAttention.SearchData = value;
            }
        }

        public string BusinessNature
        {
            set
            {
                myBusinessNature.SearchData = value;
            }
        }

        /// <summary>
        /// One value is set on all four contact columns, e.g. a number typed once is checked
        /// against Phone1, Phone2, Fax1 and Fax2.
        /// </summary>
        public string PhoneFax
        {
            set
            {
                myPhone1.SearchData = value;
                myPhone2.SearchData = value;
                myFax1.SearchData = value;
                myFax2.SearchData = value;
            }
        }

        public string EmailAddress
        {
            set
            {
                myEmailAddress.SearchData = value;
            }
        }

        public string Note
        {
            set
            {
                myNote.SearchData = value;
            }
        }

        public string Address1
        {
            set
            {
                myAddress1.SearchData = value;
            }
        }

        public string Address2
        {
            set
            {
                myAddress2.SearchData = value;
            }
        }

        public string Address3
        {
            set
            {
                myAddress3.SearchData = value;
            }
        }

        public string Address4
        {
            set
            {
                myAddress4.SearchData = value;
            }
        }

        /// <summary>
        /// Applies the value to every stored user-defined field search; with none stored the loop
        /// does nothing. The cast holds because the constructor only ever adds SimpleSearch objects
        /// to myUDFSearch.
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

        /// <summary>
        /// dbSetting is used only to read the user-defined field definitions for Creditor; the
        /// fixed columns need no database access.
        /// </summary>
        public CreditorSearchCriteria(DBSetting dbSetting)
        {
            // The list is created before anything else, so the UDF setter has a list to loop over
            // even when no user-defined field qualifies.
            myUDFSearch = new ArrayList();
            this.AddSearch(myCompanyName = new SimpleSearch("a", "CompanyName"));
            this.AddSearch(myCompanyName2 = new SimpleSearch("a", "Desc2"));
            this.AddSearch(myAccNo = new SimpleSearch("a", "AccNo"));
            this.AddSearch(myAttention = new SimpleSearch("a", "Attention"));
            this.AddSearch(myBusinessNature = new SimpleSearch("a", "NatureOfBusiness"));
            this.AddSearch(myPhone1 = new SimpleSearch("a", "Phone1"));
            this.AddSearch(myPhone2 = new SimpleSearch("a", "Phone2"));
            this.AddSearch(myFax1 = new SimpleSearch("a", "Fax1"));
            this.AddSearch(myFax2 = new SimpleSearch("a", "Fax2"));
            this.AddSearch(myEmailAddress = new SimpleSearch("a", "EmailAddress"));
            this.AddSearch(myAddress1 = new SimpleSearch("a", "Address1"));
            this.AddSearch(myAddress2 = new SimpleSearch("a", "Address2"));
            this.AddSearch(myAddress3 = new SimpleSearch("a", "Address3"));
            this.AddSearch(myAddress4 = new SimpleSearch("a", "Address4"));
            this.AddSearch(myNote = new SimpleSearch("a", "Note"));
            // Definitions are read once here, so fields defined after construction are not
            // searched by this instance.
            UDFColumn[] udfs = new UDFUtil(dbSetting).GetUDF("Creditor");
            for (int i = 0; i < udfs.Length; i++)
            {
                // Only Text, Lookup, Number and Unknown fields get a search; a field of any other
                // type is skipped and cannot be reached through the UDF property.
                if (udfs[i].Type == UDFType.Text || udfs[i].Type == UDFType.Lookup || udfs[i].Type == UDFType.Number || udfs[i].Type == UDFType.Unknown)
                {
                    SimpleSearch ss = new SimpleSearch("a", udfs[i].FieldName);
                    myUDFSearch.Add(ss);
                    base.AddSearch(ss);
                }
            }
            // Set after every search is added; going by its name, false lets a row qualify when
            // any one criterion matches rather than all, which fits setters that copy one value
            // into many columns.
            MatchAll = false;
        }
    }
}
