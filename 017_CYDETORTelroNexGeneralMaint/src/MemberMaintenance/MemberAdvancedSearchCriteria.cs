/*
 * Defines the member advanced-search field set by registering one entry per member column on the
 * base SearchCriteria in the constructor. Columns with a dedicated picker (member, area, debtor,
 * department and the dates) go through AddFilter with a FilterControlType. The rest go through Add
 * with a search type that matches the value kind: text, memo, number or boolean.
 */
using System;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.GeneralMaint.MemberMaintenance
{
    public class MemberAdvancedSearchCriteria : SearchCriteria
    {
        /// <summary>
        /// In each entry the second argument is the data column name, spelled as in the member row
        /// (for example "Name", not "MemberName"), and the third is the caption shown to the user.
        /// Every entry passes an empty first argument.
        /// </summary>
        public MemberAdvancedSearchCriteria():base()
        {
            AddFilter(new Filter("", "MemberNo", "Member No", FilterControlType.Member));
            Add(new TextSearch("", "Name", "Member Name"));
            Add(new TextSearch("", "MemberType", "Member Type"));
            Add(new TextSearch("", "Address1", "Address 1"));
            Add(new TextSearch("", "Address2", "Address 2"));
            Add(new TextSearch("", "Address3", "Address 3"));
            Add(new TextSearch("", "Address4", "Address 4"));
            Add(new TextSearch("", "PostCode", "PostCode"));
            AddFilter(new Filter("", "AreaCode", "Area Code", FilterControlType.Area));
            Add(new TextSearch("", "Race", "Race"));
            AddFilter(new Filter("", "DOB", "D.O.B.", FilterControlType.Date));
            AddFilter(new Filter("", "DebtorCode", "Debtor Code", FilterControlType.Debtor));
            Add(new TextSearch("", "CompanyName", "Company Name"));
            AddFilter(new Filter("", "Department", "Department", FilterControlType.Department));
            Add(new TextSearch("", "Title", "Title"));
            Add(new TextSearch("", "MobilePhone", "Mobile Phone"));
            Add(new TextSearch("", "DirectPhone", "Direct Phone"));
            Add(new TextSearch("", "DirectFax", "Direct Fax"));
            Add(new TextSearch("", "EmailAddress", "Email Address"));
            Add(new TextSearch("", "IMAddress", "IM Address"));
            // Note is the only memo field, OpeningPoints the only numeric field and IsActive the
            // only boolean field.
            Add(new MemoSearch("", "Note", "Note"));
            Add(new NumberSearch("", "OpeningPoints", "Opening Points"));
            Add(new TextSearch("", "Gender", "Gender"));
            AddFilter(new Filter("", "RegisterDate", "Register Date", FilterControlType.Date));
            AddFilter(new Filter("", "ExpiryDate", "Expiry Date", FilterControlType.Date));
            Add(new BooleanSearch("", "IsActive", "Is Active"));
            Add(new TextSearch("", "CreatedUserID", "Created UserID"));
            AddFilter(new Filter("", "LastModified", "Last Modified", FilterControlType.Date));
            Add(new TextSearch("", "LastModifiedUserID", "Last Modified UserID"));
        }
    }
}
