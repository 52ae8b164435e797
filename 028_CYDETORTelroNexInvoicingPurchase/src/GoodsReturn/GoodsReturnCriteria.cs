/*
 * Defines the search fields for goods return documents, in two forms. GoodsReturnCriteria builds a
 * fixed set of SimpleSearch objects in its constructor. Each one is tied to a prefix ("GT" for
 * most columns, "GTDTL" for BatchNo) and a column name, and is registered through AddSearch. Its
 * properties then only write text into those registered objects. GoodsReturnAdvanceCriteria uses a
 * sequence of Add calls to build a typed field list: a heading, the "GT" fields and their UDFs,
 * then a second heading, the "B" fields and their UDFs.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn
{
    /// <summary>
    /// Quick-search criteria: setting a property fills in the search text of one SimpleSearch that
    /// the constructor has already registered with the base class.
    /// </summary>
    public class GoodsReturnCriteria : SearchCriteria
    {
        /// <summary>
        /// Each SimpleSearch field is assigned exactly once, inside the constructor's AddSearch
        /// call, so the object a setter changes is the same one the base class holds.
        /// </summary>
        private SimpleSearch myDocNo;
        private SimpleSearch myCreditorCode;
        private SimpleSearch myCreditorName;
        private SimpleSearch myPhone1;
        private SimpleSearch myFax1;
        private SimpleSearch myAttention;
        /// <summary>
        /// Backs the Agent property, but the constructor binds it to the "PurchaseAgent" column,
        /// not "Agent".
        /// </summary>
        private SimpleSearch myAgent;
        private SimpleSearch myDescription;
        private SimpleSearch myInvAddr1;
        private SimpleSearch myInvAddr2;
        private SimpleSearch myInvAddr3;
        private SimpleSearch myInvAddr4;
        private SimpleSearch myRemark1;
        private SimpleSearch myRemark2;
        private SimpleSearch myRemark3;
        private SimpleSearch myRemark4;
        private SimpleSearch myNote;
        /// <summary>
        /// The only SimpleSearch here constructed with true as its third argument; all the others
        /// pass false.
        /// </summary>
        private SimpleSearch myDocDate;
        /// <summary>
        /// Uses the "GTDTL" prefix instead of "GT", so this is the one quick-search field on the
        /// detail column set.
        /// </summary>
        private SimpleSearch myBatchNo;
        /// <summary>
        /// Plain strings with no SimpleSearch behind them, so they are never passed to AddSearch;
        /// the constructor sets both to "" before any caller can read them.
        /// </summary>
        private string myUDF;
        private string myDetailUDF;
        /// <summary>
        /// Write-only: the value goes straight into the registered search, and this class offers no
        /// way to read it back.
        /// </summary>
        public string DocNo
        {
            set
            {
                myDocNo.SearchData = value;
            }
        }

        public string CreditorCode
        {
            set
            {
                myCreditorCode.SearchData = value;
            }
        }

        public string CreditorName
        {
            set
            {
                myCreditorName.SearchData = value;
            }
        }

        public string Phone1
        {
            set
            {
                myPhone1.SearchData = value;
            }
        }

        public string Fax1
        {
            set
            {
                myFax1.SearchData = value;
            }
        }

        public string Attention
        {
            set
            {
                myAttention.SearchData = value;
            }
        }

        public string Agent
        {
            set
            {
                myAgent.SearchData = value;
            }
        }

        public string Description
        {
            set
            {
                myDescription.SearchData = value;
            }
        }

        public string InvAddr1
        {
            set
            {
                myInvAddr1.SearchData = value;
            }
        }

        public string InvAddr2
        {
            set
            {
                myInvAddr2.SearchData = value;
            }
        }

        public string InvAddr3
        {
            set
            {
                myInvAddr3.SearchData = value;
            }
        }

        public string InvAddr4
        {
            set
            {
                myInvAddr4.SearchData = value;
            }
        }

        public string Remark1
        {
            set
            {
                myRemark1.SearchData = value;
            }
        }

        public string Remark2
        {
            set
            {
                myRemark2.SearchData = value;
            }
        }

        public string Remark3
        {
            set
            {
                myRemark3.SearchData = value;
            }
        }

        public string Remark4
        {
            set
            {
                myRemark4.SearchData = value;
            }
        }

        public string Note
        {
            set
            {
                myNote.SearchData = value;
            }
        }

        /// <summary>
        /// Takes the date as a string; the parsing that the true flag on myDocDate may control
        /// happens inside SimpleSearch.
        /// </summary>
        public string DocDate
        {
            set
            {
                myDocDate.SearchData = value;
            }
        }

        /// <summary>
        /// The only search-backed property with a getter, and it returns the SearchData held by the
        /// "GTDTL" search.
        /// </summary>
        public string BatchNo
        {
            get
            {
                return myBatchNo.SearchData;
            }
            set
            {
                myBatchNo.SearchData = value;
            }
        }

        /// <summary>
        /// Only stores the string. Nothing in this class reads it or feeds it into a search.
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
        /// Each line assigns the field inside the AddSearch argument, so one instance is both kept
        /// for the setters and registered. There are nineteen registrations: eighteen with "GT" and
        /// one with "GTDTL".
        /// </summary>
        public GoodsReturnCriteria()
            : base()
        {
            AddSearch(myDocNo = new SimpleSearch("GT", "DocNo", false));
            AddSearch(myCreditorCode = new SimpleSearch("GT", "CreditorCode", false));
            AddSearch(myCreditorName = new SimpleSearch("GT", "CreditorName", false));
            AddSearch(myPhone1 = new SimpleSearch("GT", "Phone1", false));
            AddSearch(myFax1 = new SimpleSearch("GT", "Fax1", false));
            AddSearch(myAttention = new SimpleSearch("GT", "Attention", false));
            // The property name and the column name differ here: Agent maps to "PurchaseAgent".
            AddSearch(myAgent = new SimpleSearch("GT", "PurchaseAgent", false));
            AddSearch(myDescription = new SimpleSearch("GT", "Description", false));
            AddSearch(myInvAddr1 = new SimpleSearch("GT", "InvAddr1", false));
            AddSearch(myInvAddr2 = new SimpleSearch("GT", "InvAddr2", false));
            AddSearch(myInvAddr3 = new SimpleSearch("GT", "InvAddr3", false));
            AddSearch(myInvAddr4 = new SimpleSearch("GT", "InvAddr4", false));
            AddSearch(myRemark1 = new SimpleSearch("GT", "Remark1", false));
            AddSearch(myRemark2 = new SimpleSearch("GT", "Remark2", false));
            AddSearch(myRemark3 = new SimpleSearch("GT", "Remark3", false));
            AddSearch(myRemark4 = new SimpleSearch("GT", "Remark4", false));
            AddSearch(myNote = new SimpleSearch("GT", "Note", false));
            // Differs from its neighbours only in the third constructor argument, which is true.
            AddSearch(myDocDate = new SimpleSearch("GT", "DocDate", true));
            AddSearch(myBatchNo = new SimpleSearch("GTDTL", "BatchNo", false));
            // Starting at "" means the UDF and DetailUDF getters return an empty string, not null,
            // until a caller assigns a value.
            myUDF = "";
            myDetailUDF = "";
        }
    }

    /// <summary>
    /// Marked serializable, which the quick-search class above is not.
    /// </summary>
    [Serializable()]
    public class GoodsReturnAdvanceCriteria : SearchCriteria
    {
        /// <summary>
        /// dbSetting is used only to build the two UDFUtil instances that append user-defined
        /// fields. Every entry comes from Localizer, so labels follow the current localization.
        /// </summary>
        public GoodsReturnAdvanceCriteria(DBSetting dbSetting)
            : base()
        {
            // A decorator with an empty prefix and column serves as the labelled heading for the
            // master block. A second decorator later opens the detail block.
            Add(new SearchDecorator("", "", Localizer.GetString(GoodsReturnStringId.Code_MasterSearchFields)));
            // Filter entries carry a FilterControlType (here GoodsReturn, later Date, Creditor,
            // User and others), which sets the kind of control each entry uses.
            Add(new Filter("GT", "DocNo", Localizer.GetString(GoodsReturnStringId.Code_GoodsReturnNo), FilterControlType.GoodsReturn));
            Add(new Filter("GT", "DocDate", Localizer.GetString(GoodsReturnStringId.Code_GoodsReturnDate), FilterControlType.Date));
            Add(new Filter("GT", "CreditorCode", Localizer.GetString(GoodsReturnStringId.Code_CreditorCode), FilterControlType.Creditor));
            // Searches the "DisplayTerm" column, labelled with the credit-term string and using
            // its own DisplayTerm control type.
            Add(new Filter("GT", "DisplayTerm", Localizer.GetString(GoodsReturnStringId.Code_CreditTerm), FilterControlType.DisplayTerm));
            Add(new Filter("GT", "PurchaseAgent", Localizer.GetString(GoodsReturnStringId.Code_PurchaseAgent), FilterControlType.PurchaseAgent));
            // TextSearch entries carry no control type, unlike Filter entries.
            Add(new TextSearch("GT", "CreditorName", Localizer.GetString(GoodsReturnStringId.Code_CreditorName)));
            Add(new TextSearch("GT", "Phone1", Localizer.GetString(GoodsReturnStringId.Code_Phone)));
            Add(new TextSearch("GT", "Fax1", Localizer.GetString(GoodsReturnStringId.Code_Fax)));
            Add(new TextSearch("GT", "Attention", Localizer.GetString(GoodsReturnStringId.Code_Attention)));
            Add(new TextSearch("GT", "Ref", Localizer.GetString(GoodsReturnStringId.Code_Ref)));
            Add(new TextSearch("GT", "Description", Localizer.GetString(GoodsReturnStringId.Code_Description)));
            Add(new TextSearch("GT", "InvAddr1", Localizer.GetString(GoodsReturnStringId.Code_InvAddr1)));
            Add(new TextSearch("GT", "InvAddr2", Localizer.GetString(GoodsReturnStringId.Code_InvAddr2)));
            Add(new TextSearch("GT", "InvAddr3", Localizer.GetString(GoodsReturnStringId.Code_InvAddr3)));
            Add(new TextSearch("GT", "InvAddr4", Localizer.GetString(GoodsReturnStringId.Code_InvAddr4)));
            // NumberSearch covers the amount and rate columns, from Total through Tax.
            Add(new NumberSearch("GT", "Total", Localizer.GetString(GoodsReturnStringId.Code_Total)));
            Add(new NumberSearch("GT", "Footer1Amt", Localizer.GetString(GoodsReturnStringId.Code_Footer1Amount)));
            Add(new NumberSearch("GT", "Footer2Amt", Localizer.GetString(GoodsReturnStringId.Code_Footer2Amount)));
            Add(new NumberSearch("GT", "Footer3Amt", Localizer.GetString(GoodsReturnStringId.Code_Footer3Amount)));
            Add(new TextSearch("GT", "CurrencyCode", Localizer.GetString(GoodsReturnStringId.Code_CurrencyCode)));
            Add(new NumberSearch("GT", "CurrencyRate", Localizer.GetString(GoodsReturnStringId.Code_CurrencyRate)));
            Add(new NumberSearch("GT", "ToTaxCurrencyRate", Localizer.GetString(GoodsReturnStringId.ToTaxCurrencyRate)));
            Add(new NumberSearch("GT", "NetTotal", Localizer.GetString(GoodsReturnStringId.Code_NetTotal)));
            Add(new NumberSearch("GT", "LocalNetTotal", Localizer.GetString(GoodsReturnStringId.Code_LocalNetTotal)));
            Add(new NumberSearch("GT", "Tax", Localizer.GetString(GoodsReturnStringId.Code_Tax)));
            // Note uses MemoSearch, not TextSearch; FurtherDescription in the detail block does
            // the same.
            Add(new MemoSearch("GT", "Note", Localizer.GetString(GoodsReturnStringId.Code_Note)));
            Add(new TextSearch("GT", "Remark1", Localizer.GetString(GoodsReturnStringId.Code_Remark1)));
            Add(new TextSearch("GT", "Remark2", Localizer.GetString(GoodsReturnStringId.Code_Remark2)));
            Add(new TextSearch("GT", "Remark3", Localizer.GetString(GoodsReturnStringId.Code_Remark3)));
            Add(new TextSearch("GT", "Remark4", Localizer.GetString(GoodsReturnStringId.Code_Remark4)));
            Add(new TextSearch("GT", "RefDocNo", Localizer.GetString(GoodsReturnStringId.Code_RefDocNo)));
            Add(new TextSearch("GT", "PurchaseLocation", Localizer.GetString(GoodsReturnStringId.Code_PurchaseLocation)));
            // Two user-ID columns use the User control type, and two time-stamp columns use
            // DateTime instead of Date.
            Add(new Filter("GT", "CreatedUserID", Localizer.GetString(GoodsReturnStringId.Code_CreatedUser), FilterControlType.User));
            Add(new Filter("GT", "LastModifiedUserID", Localizer.GetString(GoodsReturnStringId.Code_LastModifiedUser), FilterControlType.User));
            Add(new Filter("GT", "CreatedTimeStamp", Localizer.GetString(GoodsReturnStringId.Code_CreatedTimestamp), FilterControlType.DateTime));
            Add(new Filter("GT", "LastModified", Localizer.GetString(GoodsReturnStringId.Code_LastModifiedTime), FilterControlType.DateTime));
            // The last two master entries are BooleanSearch. The second takes its label from
            // GoodsReturnColumnStringId, not GoodsReturnStringId.
            Add(new BooleanSearch("GT", "Cancelled", Localizer.GetString(GoodsReturnStringId.Code_CancelledDocument)));
            Add(new BooleanSearch("GT", "CalcDiscountOnUnitPrice", Localizer.GetString(GoodsReturnColumnStringId.CalcDiscountOnUnitPrice)));
            // Runs after the fixed master entries and before the detail heading, passing "GT"
            // twice, so master UDFs come right after the fixed master fields in the sequence of
            // Add calls.
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "GT", "GT");

            // Opens the detail block. Every entry from here uses the "B" prefix, while the
            // quick-search class reaches the detail BatchNo through "GTDTL".
            Add(new SearchDecorator("", "", Localizer.GetString(GoodsReturnStringId.Code_DetailSearchFields)));
            // Item, Location, Project and Department filters each use a dedicated control type.
            Add(new Filter("B", "ItemCode", Localizer.GetString(GoodsReturnStringId.Code_ItemCode), FilterControlType.Item));
            Add(new TextSearch("B", "Description", Localizer.GetString(GoodsReturnStringId.Code_ItemDescription)));
            Add(new MemoSearch("B", "FurtherDescription", Localizer.GetString(GoodsReturnStringId.Code_ItemFurtherDescription)));
            Add(new Filter("B", "Location", Localizer.GetString(GoodsReturnStringId.Code_Location), FilterControlType.Location));
            Add(new Filter("B", "ProjNo", Localizer.GetString(GoodsReturnStringId.Code_Project), FilterControlType.Project));
            Add(new Filter("B", "DeptNo", Localizer.GetString(GoodsReturnStringId.Code_Department), FilterControlType.Department));
            Add(new TextSearch("B", "UOM", Localizer.GetString(GoodsReturnStringId.Code_UOM)));
            // Qty, UnitPrice, SubTotal, TaxRate and Tax are NumberSearch entries, so they take
            // numeric input rather than text.
            Add(new NumberSearch("B", "Qty", Localizer.GetString(GoodsReturnStringId.Code_Quantity)));
            Add(new NumberSearch("B", "UnitPrice", Localizer.GetString(GoodsReturnStringId.Code_UnitCost)));
            Add(new NumberSearch("B", "SubTotal", Localizer.GetString(GoodsReturnStringId.Code_SubTotal)));
            Add(new TextSearch("B", "TaxType", Localizer.GetString(GoodsReturnStringId.Code_TaxType)));
            Add(new NumberSearch("B", "TaxRate", Localizer.GetString(GoodsReturnStringId.Code_TaxRate)));
            Add(new NumberSearch("B", "Tax", Localizer.GetString(GoodsReturnStringId.Code_Tax)));
            Add(new TextSearch("B", "OurPONo", Localizer.GetString(GoodsReturnStringId.Code_OurPONo)));
            // OurPODate and DeliveryDate use the Date control type. EstimatedDeliveryDate, two
            // lines below, is a TextSearch.
            Add(new Filter("B", "OurPODate", Localizer.GetString(GoodsReturnStringId.Code_OurPODate), FilterControlType.Date));
            Add(new Filter("B", "DeliveryDate", Localizer.GetString(GoodsReturnStringId.Code_DeliveryDate), FilterControlType.Date));
            Add(new TextSearch("B", "EstimatedDeliveryDate", Localizer.GetString(GoodsReturnStringId.Code_EstimatedDeliveryDate)));
            // Same BatchNo column as the quick search, but reached here through the "B" prefix.
            Add(new TextSearch("B", "BatchNo", Localizer.GetString(GoodsReturnStringId.Code_BatchNo)));
            Add(new TextSearch("B", "Numbering", Localizer.GetString(GoodsReturnStringId.Code_Numbering)));
            // Appends detail UDFs last, passing "GTDTL" together with "B", the prefix every detail
            // entry above uses. A new detail field added after this call would come after the
            // UDFs.
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "GTDTL", "B");
        }
    }

}
