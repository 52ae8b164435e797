/*
 * Defines two contra search criteria. ContraSearchCriteria is a quick search: its constructor
 * registers one SimpleSearch per fixed column plus one per eligible user-defined field. Its
 * write-only properties push a typed value into those entries. ContraAdvancedSearchCriteria is a
 * fixed, captioned field list with an empty table alias and no user-defined fields.
 */
using System;
using System.Text;
using System.Collections;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.ARAP.Contra {
    public class ContraSearchCriteria : SearchCriteria {
        private SimpleSearch myDocNo;
        private SimpleSearch myDebtorCode;
        private SimpleSearch myCreditorCode;
        private SimpleSearch myDescription;
        private SimpleSearch myNote;
        /// <summary>
        /// Keeps the user-defined-field searches apart from the fixed ones so the UDF setter can
        /// reach all of them at once.
        /// </summary>
        private ArrayList myUDFSearch;

        public string DocNo { set { myDocNo.SearchData = value; } }
        public string DebtorCode { set { myDebtorCode.SearchData = value; } }
        public string CreditorCode { set { myCreditorCode.SearchData = value; } }
        public string Description { set { myDescription.SearchData = value; } }
        public string Note { set { myNote.SearchData = value; } }
        /// <summary>
        /// One value is copied into every user-defined-field search, so a single entered string is
        /// tried against each of those columns.
        /// </summary>
        public string UDF { set { for (int i = 0; i < myUDFSearch.Count; i++) ((SimpleSearch)myUDFSearch[i]).SearchData = value; } }

        public ContraSearchCriteria(DBSetting dbSetting)
        {
            myUDFSearch = new ArrayList();
            AddSearch(myDocNo = new SimpleSearch("", "DocNo"));
            AddSearch(myDebtorCode = new SimpleSearch("", "DebtorCode"));
            AddSearch(myCreditorCode = new SimpleSearch("", "CreditorCode"));
            AddSearch(myDescription = new SimpleSearch("", "Description"));
            AddSearch(myNote = new SimpleSearch("", "Note"));

            // Reads the user-defined-field definitions of the "ARAPContra" table from the database
            // given to the constructor.
            UDFColumn[] udf = new UDFUtil(dbSetting).GetUDF("ARAPContra");
            for (int i = 0; i < udf.Length; i++)
            { 
                // Only Float, Integer, Money and Text fields get a search. For example, with Text,
                // Date and Money fields defined, two searches are added and the UDF setter fills
                // both.
                if (udf[i].Type == UDFType.Float || 
                    udf[i].Type == UDFType.Integer ||
                    udf[i].Type == UDFType.Money || 
                    udf[i].Type == UDFType.Text) { 
                    SimpleSearch UDFsearch = new SimpleSearch("", udf[i].FieldName);
                    myUDFSearch.Add(UDFsearch);
                    // Each UDF search is registered with the base criteria as well as kept in
                    // myUDFSearch, so it takes part in the query.
                    AddSearch(UDFsearch);
                }
            }

            // MatchAll is switched off only after every search has been registered.
            MatchAll = false;
        }
    }
    [Serializable]
    public class ContraAdvancedSearchCriteria : SearchCriteria{

        public ContraAdvancedSearchCriteria() {
            // Document number and the text columns use TextSearch, while the date, debtor,
            // creditor and currency columns go through AddFilter with a picker type.
            Add(new TextSearch("", "DocNo", Localizer.GetString(ARAPStringId.ContraNo)));
            AddFilter(new Filter("", "DocDate", Localizer.GetString(ARAPStringId.Date), FilterControlType.Date));
            AddFilter(new Filter("", "DebtorCode", Localizer.GetString(ARAPStringId.Debtor), FilterControlType.Debtor));
            AddFilter(new Filter("", "CreditorCode", Localizer.GetString(ARAPStringId.Creditor), FilterControlType.Creditor));
            Add(new TextSearch("", "ProjNo", Localizer.GetString(ARAPStringId.ProjectNo)));
            Add(new TextSearch("", "DeptNo", Localizer.GetString(ARAPStringId.DepartmentNo)));
            Add(new TextSearch("", "JournalType", Localizer.GetString(ARAPStringId.JournalType)));
            Add(new TextSearch("", "Ref", Localizer.GetString(ARAPStringId.Ref)));
            Add(new TextSearch("", "Description", Localizer.GetString(ARAPStringId.Description)));
            AddFilter(new Filter("", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency));
            Add(new NumberSearch("", "CurrencyRate", Localizer.GetString(ARAPStringId.CurrencyRate)));
            Add(new NumberSearch("", "NetTotal", Localizer.GetString(ARAPStringId.NetTotal)));
            Add(new NumberSearch("", "ARKnockoffAmt", Localizer.GetString(ARAPStringId.ARKnockoffAmount)));
            Add(new NumberSearch("", "APKnockoffAmt", Localizer.GetString(ARAPStringId.APKnockoffAmount)));
            Add(new BooleanSearch("", "Cancelled", Localizer.GetString(ARAPStringId.Cancelled)));
            Add(new MemoSearch("", "Note", Localizer.GetString(ARAPStringId.Note)));

            // RefNo2 is registered last, after the memo field.
            Add(new TextSearch("", "RefNo2", Localizer.GetString(ARAPStringId.RefNo2)));
        }
    }
}
