/*
 * Defines three sets of search criteria for consignment documents, each built on SearchCriteria.
 * ConsignmentCriteria registers five SimpleSearch entries under alias "A" in its constructor. Its
 * write-only properties then feed values into those same objects. The two advanced classes fill
 * their criteria with localized entries: header columns under alias "A" and detail columns under
 * alias "B", with SearchDecorator headings between groups. AdvancedConsignmentCriteria also asks a
 * UDFUtil built from a DBSetting to insert user-defined fields for both aliases. In every
 * constructor the entries are added in the order the code lists them.
 */
using System;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.Consignment
{
    /// <summary>
    /// Standard search criteria of consignment listing
    /// </summary>
    public class ConsignmentCriteria : SearchCriteria
    {
        /// <summary>
        /// Each field holds the same SimpleSearch instance that the constructor passes to
        /// AddSearch. Setting a property later therefore changes a search the base criteria already
        /// holds. No separate update step is needed.
        /// </summary>
        private SimpleSearch myDocNo;
        private SimpleSearch myDocDate;
        private SimpleSearch myDescription;
        private SimpleSearch myRefDocNo;
        private SimpleSearch myDebtorName;

        /// <summary>
        /// Document No
        /// </summary>
        public String DocNo { set { myDocNo.SearchData = value; } }

        /// <summary>
        /// Document Date, sample format ["]yyyy-MM-dd HH:mm[:ss.x]["]
        /// </summary>
        public string DocDate { set { myDocDate.SearchData = value; } }

        /// <summary>
        /// Description
        /// </summary>
        public string Description { set { myDescription.SearchData = value; } }

        /// <summary>
        /// RefDocNo
        /// </summary>
        public string RefDocNo { set { myRefDocNo.SearchData = value; } }

        /// <summary>
        /// Debtor Name
        /// </summary>
        public string DebtorName { set { myDebtorName.SearchData = value; } }

        /// <summary>
        /// Instantiate a consignment standard search criteria
        /// </summary>
        public ConsignmentCriteria()
        {
            // The assignment inside each call both stores the object in its field and registers
            // it, in one expression. After the constructor every field is non-null, which the
            // property setters depend on.
            AddSearch(myDocNo = new SimpleSearch("A", "DocNo"));
            AddSearch(myDocDate = new SimpleSearch("A", "DocDate"));
            AddSearch(myDescription = new SimpleSearch("A", "Description"));
            AddSearch(myRefDocNo = new SimpleSearch("A", "RefDocNo"));
            AddSearch(myDebtorName = new SimpleSearch("A", "DebtorName"));
        }
    }

    /// <summary>
    /// Search criteria of consignment advanced search
    /// </summary>
    [Serializable]
    public class AdvancedConsignmentCriteria : SearchCriteria
    {
        /// <summary>
        /// Constructor of advanced consignment search criteria
        /// </summary>
        /// <param name="dbSetting">DBSetting</param>
        public AdvancedConsignmentCriteria(DBSetting dbSetting)
        {
            // The decorator has an empty alias and column and carries only a localized heading. It
            // opens the group of master fields that follows.
            Add(new SearchDecorator("", "", Localizer.GetString(ConsignmentStringId.Code_MasterSearchFields)));
            // Filter entries take a FilterControlType after alias, column and caption. TextSearch,
            // MemoSearch, BooleanSearch and NumberSearch entries take only alias, column and
            // caption.
            Add(new Filter("A", "DocNo", Localizer.GetString(ConsignmentStringId.Code_ConsignmentNo), FilterControlType.Consignment));
            Add(new Filter("A", "DocDate", Localizer.GetString(ConsignmentStringId.Code_ConsignmentDate), FilterControlType.Date));
            Add(new Filter("A", "DebtorCode", Localizer.GetString(ConsignmentStringId.Code_DebtorCode), FilterControlType.Debtor));
            Add(new TextSearch("A", "DebtorName", Localizer.GetString(ConsignmentStringId.Code_DebtorName)));
            Add(new TextSearch("A", "Ref", Localizer.GetString(ConsignmentStringId.Code_Ref)));
            Add(new TextSearch("A", "Description", Localizer.GetString(ConsignmentStringId.Code_Description)));
            Add(new Filter("A", "SalesAgent", Localizer.GetString(ConsignmentStringId.Code_SalesAgent), FilterControlType.SalesAgent));
            Add(new MemoSearch("A", "Note", Localizer.GetString(ConsignmentStringId.Code_Note)));
            Add(new TextSearch("A", "Remark1", Localizer.GetString(ConsignmentStringId.Code_Remark1)));
            Add(new TextSearch("A", "Remark2", Localizer.GetString(ConsignmentStringId.Code_Remark2)));
            Add(new TextSearch("A", "Remark3", Localizer.GetString(ConsignmentStringId.Code_Remark3)));
            Add(new TextSearch("A", "Remark4", Localizer.GetString(ConsignmentStringId.Code_Remark4)));

            // RefDocNo and SalesLocation sit after the four remarks and before the user and
            // timestamp columns. Moving these lines changes their position among the entries.
            Add(new TextSearch("A", "RefDocNo", Localizer.GetString(ConsignmentStringId.Code_RefDocNo)));
            Add(new TextSearch("A", "SalesLocation", Localizer.GetString(ConsignmentStringId.Code_SalesLocation)));

            // The audit user columns use the User control type. The two timestamp columns use
            // DateTime, whereas DocDate uses Date.
            Add(new Filter("A", "CreatedUserID", Localizer.GetString(ConsignmentStringId.Code_CreatedUserID), FilterControlType.User));
            Add(new Filter("A", "LastModifiedUserID", Localizer.GetString(ConsignmentStringId.Code_LastModifiedUserID), FilterControlType.User));
            Add(new Filter("A", "CreatedTimeStamp", Localizer.GetString(ConsignmentStringId.Code_CreatedTimestamp), FilterControlType.DateTime));
            Add(new Filter("A", "LastModified", Localizer.GetString(ConsignmentStringId.Code_LastModified), FilterControlType.DateTime));

            Add(new BooleanSearch("A", "Cancelled", Localizer.GetString(ConsignmentStringId.Code_CancelledDocument)));

            // A fresh UDFUtil built from dbSetting adds the user-defined fields for "CSGN" under
            // alias "A" into this criteria. Because the call sits here, those fields land after
            // Cancelled and before the detail heading. dbSetting is used only by this call and the
            // one at the end.
            new CYDETOR.TelroNex.UDF.UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "CSGN", "A");

            // Second heading: every entry from here to the end of the constructor belongs to the
            // detail alias "B".
            Add(new SearchDecorator("", "", Localizer.GetString(ConsignmentStringId.Code_DetailSearchFields)));
            Add(new Filter("B", "ItemCode", Localizer.GetString(ConsignmentStringId.Code_ItemCode), FilterControlType.Item));
            Add(new Filter("B", "Location", Localizer.GetString(ConsignmentStringId.Code_Location), FilterControlType.Location));
            Add(new TextSearch("B", "Description", Localizer.GetString(ConsignmentStringId.Code_ItemDescription)));
            Add(new MemoSearch("B", "FurtherDescription", Localizer.GetString(ConsignmentStringId.Code_ItemFurtherDescription)));
            Add(new Filter("B", "ProjNo", Localizer.GetString(ConsignmentStringId.Code_Project), FilterControlType.Project));
            Add(new Filter("B", "DeptNo", Localizer.GetString(ConsignmentStringId.Code_Department), FilterControlType.Department));
            Add(new TextSearch("B", "BatchNo", Localizer.GetString(ConsignmentStringId.Code_BatchNo)));
            Add(new TextSearch("B", "UOM", Localizer.GetString(ConsignmentStringId.Code_UOM)));
            // Qty is the only NumberSearch in the class; every other detail column is a Filter,
            // TextSearch or MemoSearch.
            Add(new NumberSearch("B", "Qty", Localizer.GetString(ConsignmentStringId.Code_Quantity)));
            // A second UDFUtil adds "CSGNDTL" user-defined fields under alias "B". Since it runs
            // last, detail user-defined fields always follow Qty.
            new CYDETOR.TelroNex.UDF.UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "CSGNDTL", "B");
        }
    }

    /// <summary>
    /// Search criteria of one example of consignment detail listing advanced search
    /// </summary>
    [Serializable]
    public class ConsignmentDetailListingAdvancedCriteria : SearchCriteria
    {
        /// <summary>
        /// Instantiate an example of consignment detail listing advanced search
        /// </summary>
        public ConsignmentDetailListingAdvancedCriteria()
        {
            // Takes no DBSetting and adds no user-defined fields. Its master entries match the
            // advanced criteria except that SalesLocation is absent.
            Add(new SearchDecorator("", "", Localizer.GetString(ConsignmentStringId.Code_MasterSearchFields)));
            Add(new Filter("A", "DocNo", Localizer.GetString(ConsignmentStringId.Code_ConsignmentNo), FilterControlType.Consignment));
            Add(new Filter("A", "DocDate", Localizer.GetString(ConsignmentStringId.Code_ConsignmentDate), FilterControlType.Date));
            Add(new Filter("A", "DebtorCode", Localizer.GetString(ConsignmentStringId.Code_DebtorCode), FilterControlType.Debtor));
            Add(new TextSearch("A", "DebtorName", Localizer.GetString(ConsignmentStringId.Code_DebtorName)));
            Add(new TextSearch("A", "Ref", Localizer.GetString(ConsignmentStringId.Code_Ref)));
            Add(new TextSearch("A", "Description", Localizer.GetString(ConsignmentStringId.Code_Description)));
            Add(new Filter("A", "SalesAgent", Localizer.GetString(ConsignmentStringId.Code_SalesAgent), FilterControlType.SalesAgent));
            Add(new MemoSearch("A", "Note", Localizer.GetString(ConsignmentStringId.Code_Note)));
            Add(new TextSearch("A", "Remark1", Localizer.GetString(ConsignmentStringId.Code_Remark1)));
            Add(new TextSearch("A", "Remark2", Localizer.GetString(ConsignmentStringId.Code_Remark2)));
            Add(new TextSearch("A", "Remark3", Localizer.GetString(ConsignmentStringId.Code_Remark3)));
            Add(new TextSearch("A", "Remark4", Localizer.GetString(ConsignmentStringId.Code_Remark4)));

            Add(new TextSearch("A", "RefDocNo", Localizer.GetString(ConsignmentStringId.Code_RefDocNo)));
            Add(new Filter("A", "CreatedUserID", Localizer.GetString(ConsignmentStringId.Code_CreatedUserID), FilterControlType.User));
            Add(new Filter("A", "LastModifiedUserID", Localizer.GetString(ConsignmentStringId.Code_LastModifiedUserID), FilterControlType.User));
            Add(new Filter("A", "CreatedTimeStamp", Localizer.GetString(ConsignmentStringId.Code_CreatedTimestamp), FilterControlType.DateTime));
            Add(new Filter("A", "LastModified", Localizer.GetString(ConsignmentStringId.Code_LastModified), FilterControlType.DateTime));

            // Cancelled is the last master entry here. No user-defined field call follows it,
            // unlike the advanced criteria.
            Add(new BooleanSearch("A", "Cancelled", Localizer.GetString(ConsignmentStringId.Code_CancelledDocument)));

            // There is no detail SearchDecorator in this class. Detail alias "B" entries follow
            // Cancelled directly, without a heading of their own.
            Add(new Filter("B", "ItemCode", Localizer.GetString(ConsignmentStringId.Code_ItemCode), FilterControlType.Item));
            Add(new Filter("B", "Location", Localizer.GetString(ConsignmentStringId.Code_Location), FilterControlType.Location));
            Add(new TextSearch("B", "Description", Localizer.GetString(ConsignmentStringId.Code_ItemDescription)));
            Add(new MemoSearch("B", "FurtherDescription", Localizer.GetString(ConsignmentStringId.Code_ItemFurtherDescription)));
            Add(new Filter("B", "ProjNo", Localizer.GetString(ConsignmentStringId.Code_Project), FilterControlType.Project));
            Add(new Filter("B", "DeptNo", Localizer.GetString(ConsignmentStringId.Code_Department), FilterControlType.Department));
            Add(new TextSearch("B", "BatchNo", Localizer.GetString(ConsignmentStringId.Code_BatchNo)));
            Add(new TextSearch("B", "UOM", Localizer.GetString(ConsignmentStringId.Code_UOM)));
            // Qty is the final entry; the constructor ends here, so nothing is appended after the
            // detail fields.
            Add(new NumberSearch("B", "Qty", Localizer.GetString(ConsignmentStringId.Code_Quantity)));
        }
    }
}
