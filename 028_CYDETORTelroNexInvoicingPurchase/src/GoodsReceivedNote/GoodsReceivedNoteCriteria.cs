/*
 * Defines two search-criteria types for goods received notes, both built on SearchCriteria.
 * GoodsReceivedNoteCriteria registers a fixed set of SimpleSearch entries with the base class in
 * its constructor. Its properties, mostly write-only, then put caller text into those same entries
 * through their SearchData. It also carries two UDF strings and an outstanding-only flag that are
 * stored but not registered. GoodsReceivedNoteAdvanceCriteria adds an ordered list of typed,
 * localized search fields: a master group aliased "GR", then a detail group aliased "B", each
 * followed by user-defined fields from UDFUtil, with landing-cost fields included only when that
 * module is enabled for the given database setting.
 */
using System;

using System.Text;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote
{
    /// <summary>
    /// Simple search form: each field below is created and registered in the constructor, and the
    /// matching property writes into it, so values set after construction go to the registered
    /// entry.
    /// </summary>
    public class GoodsReceivedNoteCriteria : SearchCriteria
    {
        /// <summary>
        /// Each of these fields is assigned in the same expression that passes it to AddSearch. The
        /// property setters depend on the constructor having run first, because they dereference
        /// these fields.
        /// </summary>
        private SimpleSearch myDocNo;
        private SimpleSearch myCreditorCode;
        private SimpleSearch myCreditorName;
        private SimpleSearch myPhone1;
        private SimpleSearch myFax1;
        private SimpleSearch myAttention;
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
        /// Unlike the other master entries, this one is built with true as its third constructor
        /// argument.
        /// </summary>
        private SimpleSearch myDocDate;

        /// <summary>
        /// The only entry aimed at the "GRDTL" source rather than "GR".
        /// </summary>
        private SimpleSearch myBatchNo;

        /// <summary>
        /// These two strings and the flag are never passed to AddSearch. They are only stored and
        /// exposed through their properties.
        /// </summary>
        private string myUDF;
        private string myDetailUDF;
        private bool myShowOnlyOutstanding;

        /// <summary>
        /// Write-only: the setter replaces the entry's SearchData, and no getter is offered to read
        /// it back. The same holds for every SimpleSearch-backed property here except BatchNo.
        /// </summary>
        public string DocNo
        {
            set { myDocNo.SearchData = value; }
        }
        public string CreditorCode
        {
            set { myCreditorCode.SearchData = value; }
        }
        public string CreditorName
        {
            set { myCreditorName.SearchData = value; }
        }
        public string Phone1
        {
            set { myPhone1.SearchData = value; }
        }
        public string Fax1
        {
            set { myFax1.SearchData = value; }
        }
        public string Attention
        {
            set { myAttention.SearchData = value; }
        }
        public string Agent
        {
            set { myAgent.SearchData = value; }
        }
        public string Description
        {
            set { myDescription.SearchData = value; }
        }
        public string InvAddr1
        {
            set { myInvAddr1.SearchData = value; }
        }
        public string InvAddr2
        {
            set { myInvAddr2.SearchData = value; }
        }
        public string InvAddr3
        {
            set { myInvAddr3.SearchData = value; }
        }
        public string InvAddr4
        {
            set { myInvAddr4.SearchData = value; }
        }
        public string Remark1
        {
            set { myRemark1.SearchData = value; }
        }
        public string Remark2
        {
            set { myRemark2.SearchData = value; }
        }
        public string Remark3
        {
            set { myRemark3.SearchData = value; }
        }
        public string Remark4
        {
            set { myRemark4.SearchData = value; }
        }
        public string Note
        {
            set { myNote.SearchData = value; }
        }

        /// <summary>
        /// The date is taken as a string and stored as-is in SearchData. This code does no parsing
        /// or checking.
        /// </summary>
        public string DocDate
        {
            set { myDocDate.SearchData = value; }                        
        }

        /// <summary>
        /// The only SimpleSearch-backed property with a getter, which reads straight from the
        /// entry's SearchData.
        /// </summary>
        public string BatchNo
        {
            get { return myBatchNo.SearchData; }
            set { myBatchNo.SearchData = value; }
        }

        /// <summary>
        /// Plain stored value. Nothing in this class reads or interprets it.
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
        /// Starts true in the constructor, so a caller must set false explicitly to turn it off.
        /// </summary>
        public bool ShowOnlyOutstanding
        {
            get { return myShowOnlyOutstanding; }
            set { myShowOnlyOutstanding = value; }
        }

        /// <summary>
        /// Registration order follows the sequence of AddSearch calls below: master entries first,
        /// then the single detail entry.
        /// </summary>
        public GoodsReceivedNoteCriteria()
        {
            base.AddSearch(myDocNo = new SimpleSearch("GR", "DocNo", false));
            base.AddSearch(myCreditorCode = new SimpleSearch("GR", "CreditorCode", false));
            base.AddSearch(myCreditorName = new SimpleSearch("GR", "CreditorName", false));

            base.AddSearch(myPhone1 = new SimpleSearch("GR", "Phone1", false));
            base.AddSearch(myFax1 = new SimpleSearch("GR", "Fax1", false));
            base.AddSearch(myAttention = new SimpleSearch("GR", "Attention", false));
            // The Agent property feeds this entry, whose column name is "PurchaseAgent", not
            // "Agent".
            base.AddSearch(myAgent = new SimpleSearch("GR", "PurchaseAgent", false));
            base.AddSearch(myDescription = new SimpleSearch("GR", "Description", false));
            base.AddSearch(myInvAddr1 = new SimpleSearch("GR", "InvAddr1", false));
            base.AddSearch(myInvAddr2 = new SimpleSearch("GR", "InvAddr2", false));
            base.AddSearch(myInvAddr3 = new SimpleSearch("GR", "InvAddr3", false));
            base.AddSearch(myInvAddr4 = new SimpleSearch("GR", "InvAddr4", false));
            base.AddSearch(myRemark1 = new SimpleSearch("GR", "Remark1", false));
            base.AddSearch(myRemark2 = new SimpleSearch("GR", "Remark2", false));
            base.AddSearch(myRemark3 = new SimpleSearch("GR", "Remark3", false));
            base.AddSearch(myRemark4 = new SimpleSearch("GR", "Remark4", false));
            base.AddSearch(myNote = new SimpleSearch("GR", "Note", false));
	        // Same "GR" source as the lines above, but with the third argument set to true.
	        base.AddSearch(myDocDate = new SimpleSearch("GR", "DocDate", true));

            // Registered last, against "GRDTL", so BatchNo is the only simple criterion on detail
            // data.
            base.AddSearch(myBatchNo = new SimpleSearch("GRDTL", "BatchNo", false));

            // Initialised to empty strings, so the getters return "" rather than null until a
            // caller sets something else.
            myUDF = "";
            myDetailUDF = "";

            // Default for new instances. See the property above.
            myShowOnlyOutstanding = true;
        }
    }

    #region Advanced Search Class
    /// <summary>
    /// Marked Serializable, unlike GoodsReceivedNoteCriteria above.
    /// </summary>
    [Serializable]
    public class GoodsReceivedNoteAdvanceCriteria : SearchCriteria
    {
        /// <summary>
        /// Builds the whole field list at construction. dbSetting is used twice: to load
        /// user-defined fields through UDFUtil and to check the landing-cost module licence. The
        /// resulting list can therefore differ from one database to another.
        /// </summary>
        public GoodsReceivedNoteAdvanceCriteria(CYDETOR.Data.DBSetting dbSetting)
        {
            //Master fields
            Add(new SearchDecorator("", "", Localizer.GetString(GoodsReceivedNoteStringId.Code_MasterSearchFields)));
            // The untitled SearchDecorator added just before this acts as a header for the group,
            // with empty source and column. Each entry pairs a source alias and column with a
            // caption from Localizer. Filter entries also carry a FilterControlType that picks the
            // kind of input control.
            Add(new Filter("GR", "DocNo", Localizer.GetString(GoodsReceivedNoteStringId.Code_GoodsReceivedNoteNo), FilterControlType.GoodsReceive));
            Add(new Filter("GR", "DocDate", Localizer.GetString(GoodsReceivedNoteStringId.Code_GoodsReceivedNoteDate), FilterControlType.Date));
            Add(new Filter("GR", "CreditorCode", Localizer.GetString(GoodsReceivedNoteStringId.Code_CreditorCode), FilterControlType.Creditor));
            Add(new Filter("GR", "DisplayTerm", Localizer.GetString(GoodsReceivedNoteStringId.Code_CreditTerm), FilterControlType.DisplayTerm));
            Add(new Filter("GR", "PurchaseAgent", Localizer.GetString(GoodsReceivedNoteStringId.Code_PurchaseAgent), FilterControlType.PurchaseAgent));
            Add(new Filter("GR", "ShipVia", Localizer.GetString(GoodsReceivedNoteStringId.Code_ShipVia), FilterControlType.ShippingMethod));
            // TextSearch, NumberSearch, MemoSearch and BooleanSearch entries take no control type.
            // Their class alone decides how the field is searched.
            Add(new TextSearch("GR", "ShipInfo", Localizer.GetString(GoodsReceivedNoteStringId.Code_ShippingInfo)));
            Add(new TextSearch("GR", "SupplierDONo", Localizer.GetString(GoodsReceivedNoteStringId.Code_SupplierDONo)));
            Add(new TextSearch("GR", "CreditorName", Localizer.GetString(GoodsReceivedNoteStringId.Code_CreditorName)));
            Add(new TextSearch("GR", "Phone1", Localizer.GetString(GoodsReceivedNoteStringId.Code_Phone)));
            Add(new TextSearch("GR", "Fax1", Localizer.GetString(GoodsReceivedNoteStringId.Code_Fax)));
            Add(new TextSearch("GR", "Attention", Localizer.GetString(GoodsReceivedNoteStringId.Code_Attention)));
            Add(new TextSearch("GR", "Ref", Localizer.GetString(GoodsReceivedNoteStringId.Code_Ref)));
            Add(new TextSearch("GR", "Description", Localizer.GetString(GoodsReceivedNoteStringId.Code_Description)));
            Add(new TextSearch("GR", "InvAddr1", Localizer.GetString(GoodsReceivedNoteStringId.Code_InvAddr1)));
            Add(new TextSearch("GR", "InvAddr2", Localizer.GetString(GoodsReceivedNoteStringId.Code_InvAddr2)));
            Add(new TextSearch("GR", "InvAddr3", Localizer.GetString(GoodsReceivedNoteStringId.Code_InvAddr3)));
            Add(new TextSearch("GR", "InvAddr4", Localizer.GetString(GoodsReceivedNoteStringId.Code_InvAddr4)));
            // Monetary and rate columns use NumberSearch, while CurrencyCode, a code rather than
            // an amount, stays a TextSearch.
            Add(new NumberSearch("GR", "Total", Localizer.GetString(GoodsReceivedNoteStringId.Code_Total)));
            Add(new NumberSearch("GR", "Footer1Amt", Localizer.GetString(GoodsReceivedNoteStringId.Code_Footer1Amount)));
            Add(new NumberSearch("GR", "Footer2Amt", Localizer.GetString(GoodsReceivedNoteStringId.Code_Footer2Amount)));
            Add(new NumberSearch("GR", "Footer3Amt", Localizer.GetString(GoodsReceivedNoteStringId.Code_Footer3Amount)));
            Add(new TextSearch("GR", "CurrencyCode", Localizer.GetString(GoodsReceivedNoteStringId.Code_CurrencyCode)));
            Add(new NumberSearch("GR", "CurrencyRate", Localizer.GetString(GoodsReceivedNoteStringId.Code_CurrencyRate)));
            Add(new NumberSearch("GR", "ToTaxCurrencyRate", Localizer.GetString(GoodsReceivedNoteStringId.ToTaxCurrencyRate)));
            Add(new NumberSearch("GR", "NetTotal", Localizer.GetString(GoodsReceivedNoteStringId.Code_NetTotal)));
            Add(new NumberSearch("GR", "LocalNetTotal", Localizer.GetString(GoodsReceivedNoteStringId.Code_LocalNetTotal)));
            Add(new NumberSearch("GR", "Tax", Localizer.GetString(GoodsReceivedNoteStringId.Code_Tax)));
            Add(new MemoSearch("GR", "Note", Localizer.GetString(GoodsReceivedNoteStringId.Code_Note)));
            Add(new TextSearch("GR", "Remark1", Localizer.GetString(GoodsReceivedNoteStringId.Code_Remark1)));
            Add(new TextSearch("GR", "Remark2", Localizer.GetString(GoodsReceivedNoteStringId.Code_Remark2)));
            Add(new TextSearch("GR", "Remark3", Localizer.GetString(GoodsReceivedNoteStringId.Code_Remark3)));
            Add(new TextSearch("GR", "Remark4", Localizer.GetString(GoodsReceivedNoteStringId.Code_Remark4)));
            Add(new TextSearch("GR", "RefDocNo", Localizer.GetString(GoodsReceivedNoteStringId.Code_RefDocNo)));
            Add(new TextSearch("GR", "PurchaseLocation", Localizer.GetString(GoodsReceivedNoteStringId.Code_PurchaseLocation)));
            // Both user columns share the User control type, and the two timestamp columns below
            // share DateTime rather than Date.
            Add(new Filter("GR", "CreatedUserID", Localizer.GetString(GoodsReceivedNoteStringId.Code_CreatedUser), FilterControlType.User));
            Add(new Filter("GR", "LastModifiedUserID", Localizer.GetString(GoodsReceivedNoteStringId.Code_LastModifiedUser), FilterControlType.User));
            Add(new Filter("GR", "CreatedTimeStamp", Localizer.GetString(GoodsReceivedNoteStringId.Code_CreatedTimestamp), FilterControlType.DateTime));
            Add(new Filter("GR", "LastModified", Localizer.GetString(GoodsReceivedNoteStringId.Code_LastModifiedTime), FilterControlType.DateTime));
            Add(new BooleanSearch("GR", "Cancelled", Localizer.GetString(GoodsReceivedNoteStringId.Code_CancelledDocument)));
            Add(new BooleanSearch("GR", "Transferable", Localizer.GetString(GoodsReceivedNoteStringId.Code_TransferableDocument)));
            // Caption comes from GoodsReceivedNoteColumnStringId rather than
            // GoodsReceivedNoteStringId like the rest.
            Add(new BooleanSearch("GR", "CalcDiscountOnUnitPrice", Localizer.GetString(CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote.GoodsReceivedNoteColumnStringId.CalcDiscountOnUnitPrice)));
            // Master UDFs are appended here, before the detail decorator, so they fall inside the
            // master group. Both the table argument and the alias argument are "GR".
            new CYDETOR.TelroNex.UDF.UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "GR", "GR");

            //Detail fields
            Add(new SearchDecorator("", "", Localizer.GetString(GoodsReceivedNoteStringId.Code_DetailSearchFields)));
            // Detail fields use the alias "B". The simple criteria class reaches the same kind of
            // data as "GRDTL", and the UDF call at the end maps "GRDTL" onto "B".
            Add(new Filter("B", "ItemCode", Localizer.GetString(GoodsReceivedNoteStringId.Code_ItemCode), FilterControlType.Item));
            Add(new TextSearch("B", "Description", Localizer.GetString(GoodsReceivedNoteStringId.Code_ItemDescription)));
            Add(new MemoSearch("B", "FurtherDescription", Localizer.GetString(GoodsReceivedNoteStringId.Code_ItemFurtherDescription)));
            Add(new Filter("B", "Location", Localizer.GetString(GoodsReceivedNoteStringId.Code_Location), FilterControlType.Location));
            Add(new Filter("B", "ProjNo", Localizer.GetString(GoodsReceivedNoteStringId.Code_Project), FilterControlType.Project));
            Add(new Filter("B", "DeptNo", Localizer.GetString(GoodsReceivedNoteStringId.Code_Department), FilterControlType.Department));
            Add(new TextSearch("B", "UOM", Localizer.GetString(GoodsReceivedNoteStringId.Code_UOM)));
            Add(new NumberSearch("B", "Qty", Localizer.GetString(GoodsReceivedNoteStringId.Code_Quantity)));
            Add(new NumberSearch("B", "UnitPrice", Localizer.GetString(GoodsReceivedNoteStringId.Code_UnitCost)));
            Add(new NumberSearch("B", "SubTotal", Localizer.GetString(GoodsReceivedNoteStringId.Code_SubTotal)));
            Add(new TextSearch("B", "TaxType", Localizer.GetString(GoodsReceivedNoteStringId.Code_TaxType)));
            Add(new NumberSearch("B", "TaxRate", Localizer.GetString(GoodsReceivedNoteStringId.Code_TaxRate)));
            Add(new NumberSearch("B", "Tax", Localizer.GetString(GoodsReceivedNoteStringId.Code_Tax)));
            Add(new TextSearch("B", "OurPONo", Localizer.GetString(GoodsReceivedNoteStringId.Code_OurPONo)));
            Add(new Filter("B", "OurPODate", Localizer.GetString(GoodsReceivedNoteStringId.Code_OurPODate), FilterControlType.Date));
            Add(new Filter("B", "DeliveryDate", Localizer.GetString(GoodsReceivedNoteStringId.Code_DeliveryDate), FilterControlType.Date));
            Add(new TextSearch("B", "EstimatedDeliveryDate", Localizer.GetString(GoodsReceivedNoteStringId.Code_EstimatedDeliveryDate)));
            // BatchNo is offered here as a TextSearch on "B", while the simple criteria exposes it
            // as a SimpleSearch on "GRDTL".
            Add(new TextSearch("B", "BatchNo", Localizer.GetString(GoodsReceivedNoteStringId.Code_BatchNo)));

            // ModuleControl.GetOrCreate is looked up for this dbSetting. When LandingCost is not
            // enabled, the three charge fields are left out entirely rather than added in a
            // disabled state.
            if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController.LandingCost.Enable)
            {
                // Inserted between BatchNo and Numbering, so Numbering's position in the list
                // moves by three depending on the licence.
                Add(new NumberSearch("B", "ForeignCharges", Localizer.GetString(GoodsReceivedNoteStringId.Code_ForeignCharges)));
                Add(new NumberSearch("B", "LocalCharges", Localizer.GetString(GoodsReceivedNoteStringId.Code_LocalCharges)));
                Add(new NumberSearch("B", "Duty", Localizer.GetString(GoodsReceivedNoteStringId.Code_Duty)));
            }

            // Added after the optional landing-cost block regardless of the licence result.
            Add(new TextSearch("B", "Numbering", Localizer.GetString(GoodsReceivedNoteStringId.Code_Numbering)));
            
            // Detail UDFs go last: the "GRDTL" table's user-defined fields are exposed under the
            // "B" alias so they line up with the detail entries above.
            new CYDETOR.TelroNex.UDF.UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "GRDTL", "B");
        }
    }
    #endregion

}
