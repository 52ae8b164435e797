/*
 * Builds two search-criteria objects over the same document columns, each with its entries
 * registered in its constructor. The quick search keeps one SimpleSearch per column so that its
 * write-only properties can later put text into the object that was registered. The advanced
 * search lists master columns tagged "XP" and detail columns tagged "B", each with a localized
 * caption and an entry kind that fits the data (filter, text, number, memo or boolean). It reads
 * the DBSetting only while it is being built, to append user-defined-field entries after each
 * section, and keeps no reference to it.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CancelPO
{
    /// <summary>
    /// Quick-search criteria with one SimpleSearch per searchable column, all created and
    /// registered in the constructor below, so an instance can take values as soon as it is built.
    /// </summary>
    public class CancelPOCriteria : SearchCriteria
    {
        /// <summary>
        /// These fields hold the same instances that are passed to AddSearch, which lets the
        /// setters below assign SearchData on the registered searches after construction.
        /// </summary>
        private SimpleSearch myDocNo, myCreditorCode, myCreditorName, myPhone1, myFax1, myAttention, myAgent;
        private SimpleSearch myDescription, myInvAddr1, myInvAddr2, myInvAddr3, myInvAddr4;
        private SimpleSearch myRemark1, myRemark2, myRemark3, myRemark4;
        private SimpleSearch myNote;
        private SimpleSearch myDocDate;

        /// <summary>
        /// Both start as empty strings rather than null, so reading UDF or DetailUDF before any
        /// assignment gives "" and not a null reference.
        /// </summary>
        private string myUDF = "";
        private string myDetailUDF = "";

        /// <summary>
        /// Write-only: the value goes straight into the matching SimpleSearch, and this class has
        /// no getter for it.
        /// </summary>
        public string DocNo { set { myDocNo.SearchData = value; } }

        public string CreditorCode { set { myCreditorCode.SearchData = value; } }

        public string CreditorName { set { myCreditorName.SearchData = value; } }
        public string Phone1 { set { myPhone1.SearchData = value; } }
        public string Fax1 { set { myFax1.SearchData = value; } }
        public string Attention { set { myAttention.SearchData = value; } }
        /// <summary>
        /// The property name and the column differ here: setting Agent = "A1" writes "A1" into the
        /// search built for column "PurchaseAgent" under "XP".
        /// </summary>
        public string Agent { set { myAgent.SearchData = value; } }
        public string Description { set { myDescription.SearchData = value; } }
        public string InvAddr1 { set { myInvAddr1.SearchData = value; } }
        public string InvAddr2 { set { myInvAddr2.SearchData = value; } }
        public string InvAddr3 { set { myInvAddr3.SearchData = value; } }
        public string InvAddr4 { set { myInvAddr4.SearchData = value; } }

        public string Remark1 { set { myRemark1.SearchData = value; } }
        public string Remark2 { set { myRemark2.SearchData = value; } }
        public string Remark3 { set { myRemark3.SearchData = value; } }
        public string Remark4 { set { myRemark4.SearchData = value; } }

        public string Note { set { myNote.SearchData = value; } }
        /// <summary>
        /// DocDate takes a plain string like the other setters, although its SimpleSearch is the
        /// only one constructed with true as the third argument.
        /// </summary>
        public string DocDate { set { myDocDate.SearchData = value; } }

        /// <summary>
        /// Plain storage with no link to any registered search; the constructor adds no entry for
        /// it.
        /// </summary>
        public string UDF
        {
            get { return myUDF; }
            set { myUDF = value; }
        }

        public string DetailUDF
        {
            get { return myDetailUDF; }
            set { myDetailUDF = value; }
        }

        /// <summary>
        /// Each assignment sits inside the AddSearch argument, so one expression both keeps the
        /// field reference and registers the search. Every column is registered exactly once, in
        /// the order written.
        /// </summary>
        public CancelPOCriteria()
        {
        	AddSearch(myDocNo = new SimpleSearch("XP", "DocNo", false));
            AddSearch(myCreditorCode = new SimpleSearch("XP", "CreditorCode", false));
            AddSearch(myCreditorName = new SimpleSearch("XP", "CreditorName", false));
            AddSearch(myPhone1 = new SimpleSearch("XP", "Phone1", false));
            AddSearch(myFax1 = new SimpleSearch("XP", "Fax1", false));
            AddSearch(myAttention = new SimpleSearch("XP", "Attention", false));
            AddSearch(myAgent = new SimpleSearch("XP", "PurchaseAgent", false));
            AddSearch(myDescription = new SimpleSearch("XP", "Description", false));
            AddSearch(myInvAddr1 = new SimpleSearch("XP", "InvAddr1", false));
            AddSearch(myInvAddr2 = new SimpleSearch("XP", "InvAddr2", false));
            AddSearch(myInvAddr3 = new SimpleSearch("XP", "InvAddr3", false));
            AddSearch(myInvAddr4 = new SimpleSearch("XP", "InvAddr4", false));
            AddSearch(myRemark1 = new SimpleSearch("XP", "Remark1", false));
            AddSearch(myRemark2 = new SimpleSearch("XP", "Remark2", false));
            AddSearch(myRemark3 = new SimpleSearch("XP", "Remark3", false));
            AddSearch(myRemark4 = new SimpleSearch("XP", "Remark4", false));
            AddSearch(myNote = new SimpleSearch("XP", "Note", false));
            // This is the only entry built with true; every other one passes false.
            AddSearch(myDocDate = new SimpleSearch("XP", "DocDate", true));
        }

    }

    /// <summary>
    /// The constructor's DBSetting parameter is not kept in any field of this class.
    /// </summary>
    [Serializable]
    public class CancelPOAdvanceCriteria : SearchCriteria
    {
        /// <summary>
        /// Builds the master section (a decorator, then "XP" entries, then master UDFs), followed
        /// by the detail section (a decorator, then "B" entries, then detail UDFs). This order
        /// keeps each section's UDF entries after its own columns and before the next section's
        /// header.
        /// </summary>
        public CancelPOAdvanceCriteria(DBSetting dbSetting)
        {
            // The empty first two arguments mean this entry names no column; it only carries the
            // localized caption that starts the master section.
            Add(new SearchDecorator("", "", Localizer.GetString(CancelPOStringId.Code_MasterSearchFields)));
            // Columns that pick from a list use Filter with a control type, such as CancelPO for
            // the number, Date for the date and Creditor for the code. Free text uses TextSearch
            // below.
            Add(new Filter("XP", "DocNo", Localizer.GetString(CancelPOStringId.Code_CancelPONo), FilterControlType.CancelPO));
            Add(new Filter("XP", "DocDate", Localizer.GetString(CancelPOStringId.Code_CancelPODate), FilterControlType.Date));
            Add(new Filter("XP", "CreditorCode", Localizer.GetString(CancelPOStringId.Code_CreditorCode), FilterControlType.Creditor));
            Add(new Filter("XP", "DisplayTerm", Localizer.GetString(CancelPOStringId.Code_CreditTerm), FilterControlType.DisplayTerm));
            Add(new Filter("XP", "PurchaseAgent", Localizer.GetString(CancelPOStringId.Code_PurchaseAgent), FilterControlType.PurchaseAgent));
            Add(new TextSearch("XP", "CreditorName", Localizer.GetString(CancelPOStringId.Code_CreditorName)));
            Add(new TextSearch("XP", "Phone1", Localizer.GetString(CancelPOStringId.Code_Phone)));
            Add(new TextSearch("XP", "Fax1", Localizer.GetString(CancelPOStringId.Code_Fax)));
            Add(new TextSearch("XP", "Attention", Localizer.GetString(CancelPOStringId.Code_Attention)));
            Add(new TextSearch("XP", "Ref", Localizer.GetString(CancelPOStringId.Code_Ref)));
            Add(new TextSearch("XP", "Description", Localizer.GetString(CancelPOStringId.Code_Description)));
            Add(new TextSearch("XP", "InvAddr1", Localizer.GetString(CancelPOStringId.Code_InvAddr1)));
            Add(new TextSearch("XP", "InvAddr2", Localizer.GetString(CancelPOStringId.Code_InvAddr2)));
            Add(new TextSearch("XP", "InvAddr3", Localizer.GetString(CancelPOStringId.Code_InvAddr3)));
            Add(new TextSearch("XP", "InvAddr4", Localizer.GetString(CancelPOStringId.Code_InvAddr4)));
            // Amount and rate columns use NumberSearch.
            Add(new NumberSearch("XP", "Total", Localizer.GetString(CancelPOStringId.Code_Total)));
            Add(new NumberSearch("XP", "Footer1Amt", Localizer.GetString(CancelPOStringId.Code_Footer1Amt)));
            Add(new NumberSearch("XP", "Footer2Amt", Localizer.GetString(CancelPOStringId.Code_Footer2Amt)));
            Add(new NumberSearch("XP", "Footer3Amt", Localizer.GetString(CancelPOStringId.Code_Footer3Amt)));
            Add(new TextSearch("XP", "CurrencyCode", Localizer.GetString(CancelPOStringId.Code_CurrencyCode)));
            Add(new NumberSearch("XP", "CurrencyRate", Localizer.GetString(CancelPOStringId.Code_CurrencyRate)));
            Add(new NumberSearch("XP", "ToTaxCurrencyRate", Localizer.GetString(CancelPOStringId.ToTaxCurrencyRate)));
            Add(new NumberSearch("XP", "NetTotal", Localizer.GetString(CancelPOStringId.Code_NetTotal)));
            Add(new NumberSearch("XP", "LocalNetTotal", Localizer.GetString(CancelPOStringId.Code_LocalNetTotal)));
            // "Tax" appears again under "B" with the same caption id; the "XP" or "B" tag is what
            // tells the two entries apart.
            Add(new NumberSearch("XP", "Tax", Localizer.GetString(CancelPOStringId.Code_Tax)));
            Add(new MemoSearch("XP", "Note", Localizer.GetString(CancelPOStringId.Code_Note)));
            Add(new TextSearch("XP", "Remark1", Localizer.GetString(CancelPOStringId.Code_Remark1)));
            Add(new TextSearch("XP", "Remark2", Localizer.GetString(CancelPOStringId.Code_Remark2)));
            Add(new TextSearch("XP", "Remark3", Localizer.GetString(CancelPOStringId.Code_Remark3)));
            Add(new TextSearch("XP", "Remark4", Localizer.GetString(CancelPOStringId.Code_Remark4)));
            Add(new TextSearch("XP", "RefDocNo", Localizer.GetString(CancelPOStringId.Code_RefDocNo)));
            Add(new TextSearch("XP", "PurchaseLocation", Localizer.GetString(CancelPOStringId.Code_PurchaseLocation)));
            Add(new Filter("XP", "CreatedUserID", Localizer.GetString(CancelPOStringId.Code_CreatedUser), FilterControlType.User));
            Add(new Filter("XP", "LastModifiedUserID", Localizer.GetString(CancelPOStringId.Code_LastModifiedUser), FilterControlType.User));
            // Creation and modification times use the DateTime control, while DocDate above uses
            // Date.
            Add(new Filter("XP", "CreatedTimeStamp", Localizer.GetString(CancelPOStringId.Code_CreatedTimestamp), FilterControlType.DateTime));
            Add(new Filter("XP", "LastModified", Localizer.GetString(CancelPOStringId.Code_LastModifiedTime), FilterControlType.DateTime));
            // Flag columns use BooleanSearch. The caption on the next line comes from
            // CancelPOColumnStringId, not CancelPOStringId.
            Add(new BooleanSearch("XP", "Cancelled", Localizer.GetString(CancelPOStringId.Code_CancelledDocument)));
            Add(new BooleanSearch("XP", "CalcDiscountOnUnitPrice", Localizer.GetString(CancelPOColumnStringId.CalcDiscountOnUnitPrice)));
            // A fresh UDFUtil is built from dbSetting and given this criteria object with "XP" for
            // both arguments. It runs after the last master entry so that any entries it adds
            // follow the master columns.
            new CYDETOR.TelroNex.UDF.UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "XP", "XP");

            // Caption-only entry that opens the detail section; every entry after it is tagged
            // "B".
            Add(new SearchDecorator("", "", Localizer.GetString(CancelPOStringId.Code_DetailSearchFields)));
            Add(new Filter("B", "ItemCode", Localizer.GetString(CancelPOStringId.Code_ItemCode), FilterControlType.Item));
            Add(new TextSearch("B", "Description", Localizer.GetString(CancelPOStringId.Code_ItemDescription)));
            Add(new MemoSearch("B", "FurtherDescription", Localizer.GetString(CancelPOStringId.Code_ItemFurtherDescription)));
            Add(new Filter("B", "Location", Localizer.GetString(CancelPOStringId.Code_Location), FilterControlType.Location));
            Add(new Filter("B", "ProjNo", Localizer.GetString(CancelPOStringId.Code_Project), FilterControlType.Project));
            Add(new Filter("B", "DeptNo", Localizer.GetString(CancelPOStringId.Code_Department), FilterControlType.Department));
            Add(new TextSearch("B", "UOM", Localizer.GetString(CancelPOStringId.Code_UOM)));
            Add(new NumberSearch("B", "Qty", Localizer.GetString(CancelPOStringId.Code_Quantity)));
            Add(new NumberSearch("B", "UnitPrice", Localizer.GetString(CancelPOStringId.Code_UnitCost)));
            Add(new NumberSearch("B", "SubTotal", Localizer.GetString(CancelPOStringId.Code_SubTotal)));
            Add(new TextSearch("B", "TaxType", Localizer.GetString(CancelPOStringId.Code_TaxType)));
            Add(new NumberSearch("B", "TaxRate", Localizer.GetString(CancelPOStringId.Code_TaxRate)));
            Add(new NumberSearch("B", "Tax", Localizer.GetString(CancelPOStringId.Code_Tax)));
            // DeliveryDate uses a Date filter, while EstimatedDeliveryDate on the next line is
            // matched as text.
            Add(new Filter("B", "DeliveryDate", Localizer.GetString(CancelPOStringId.Code_DeliveryDate), FilterControlType.Date));
            Add(new TextSearch("B", "EstimatedDeliveryDate", Localizer.GetString(CancelPOStringId.Code_EstimatedDeliveryDate)));
            Add(new TextSearch("B", "Numbering", Localizer.GetString(CancelPOStringId.Code_Numbering)));
            // Unlike the master call, the two arguments differ: "XPDTL" is passed first and "B"
            // second, matching the tag of the detail entries above. As the last call, its entries
            // end the list.
            new CYDETOR.TelroNex.UDF.UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "XPDTL", "B");
        }

    }

}
