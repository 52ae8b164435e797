/*
 * Defines two sets of search criteria for request-quotation documents, both derived from
 * SearchCriteria. RequestQuotationCriteria registers one SimpleSearch per header column in its
 * constructor. Its write-only properties then copy caller text into the matching SimpleSearch's
 * SearchData, so values set after construction reach objects that are already registered.
 * RequestQuotationAdvanceCriteria builds the advanced-search field list in a fixed sequence: a
 * header heading, the "RQ" fields, the header UDFs from UDFUtil, a detail heading, the "B" fields,
 * and finally the detail UDFs. The DBSetting passed to its constructor is used only to create that
 * UDFUtil.
 */
using System;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.Invoicing.Purchase.RequestQuotation
{
  /// <summary>
  /// Simple-search criteria for the request-quotation header, with every entry targeting the "RQ"
  /// alias and a fixed column name.
  /// </summary>
  public class RequestQuotationCriteria : SearchCriteria
  {
    #region SimpleSearch

    /// <summary>
    /// Each field below is assigned exactly once, inside the constructor's AddSearch call, and is
    /// never replaced afterwards. The property setters depend on this, because they write into
    /// these same registered instances.
    /// </summary>
    SimpleSearch myDocNo;
    SimpleSearch myCreditorCode;
    SimpleSearch myCreditorName;
    SimpleSearch myPhone1;
    SimpleSearch myFax1;
    SimpleSearch myDeliverPhone1;
    SimpleSearch myDeliverFax1;
    SimpleSearch myAttention;
    SimpleSearch myAgent;
    SimpleSearch myDescription;
    SimpleSearch myInvAddr1;
    SimpleSearch myInvAddr2;
    SimpleSearch myInvAddr3;
    SimpleSearch myInvAddr4;
    SimpleSearch myDeliverAddr1;
    SimpleSearch myDeliverAddr2;
    SimpleSearch myDeliverAddr3;
    SimpleSearch myDeliverAddr4;
    SimpleSearch myRemark1;
    SimpleSearch myRemark2;
    SimpleSearch myRemark3;
    SimpleSearch myRemark4;
    SimpleSearch myNote;
    /// <summary>
    /// DocDate is the only SimpleSearch created with true as its third argument; every other entry
    /// passes false.
    /// </summary>
    SimpleSearch myDocDate;
    /// <summary>
    /// UDF and DetailUDF are plain strings that are never registered through AddSearch, so setting
    /// them does not change any SimpleSearch. The constructor starts both as empty strings.
    /// </summary>
    string myUDF;
    string myDetailUDF;
    /// <summary>
    /// Stored and returned unchanged; nothing in this class reads it, and it is not tied to any
    /// column.
    /// </summary>
    bool myShowOnlyOutstanding;

    /// <summary>
    /// The property setters have no getters, so a value cannot be read back through them. Each one
    /// overwrites SearchData on its SimpleSearch, and a later assignment replaces an earlier one.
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

    public string DeliverPhone1
    {
      set { myDeliverPhone1.SearchData = value; }
    }

    public string DeliverFax1
    {
      set { myDeliverFax1.SearchData = value; }
    }

    public string Attention
    {
      set { myAttention.SearchData = value; }
    }

    /// <summary>
    /// Agent writes to the SimpleSearch bound to column "PurchaseAgent", not to a column named
    /// "Agent".
    /// </summary>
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

    public string DeliverAddr1
    {
      set { myDeliverAddr1.SearchData = value; }
    }

    public string DeliverAddr2
    {
      set { myDeliverAddr2.SearchData = value; }
    }

    public string DeliverAddr3
    {
      set { myDeliverAddr3.SearchData = value; }
    }

    public string DeliverAddr4
    {
      set { myDeliverAddr4.SearchData = value; }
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

    public string DocDate
    {
      set { myDocDate.SearchData = value; }
    }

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

    public bool ShowOnlyOutstanding
    {
      get { return myShowOnlyOutstanding; }
      set { myShowOnlyOutstanding = value; }
    }

    #endregion 

    /// <summary>
    /// Creates and registers all 24 SimpleSearch entries, then initialises the two UDF strings. The
    /// object starts with SearchData unset on every entry until a property setter is called.
    /// </summary>
    public RequestQuotationCriteria()
    {
      #region Add Simple Search
      // The assignment inside the argument stores the new SimpleSearch in its field and passes
      // that same reference to AddSearch. Because of this, a later write to DocNo changes the
      // object SearchCriteria already holds. If a field were assigned a separate instance, writes
      // to it would not reach the registered search.
      AddSearch(myDocNo = new SimpleSearch("RQ", "DocNo", false));
      AddSearch(myCreditorCode = new SimpleSearch("RQ", "CreditorCode", false));
      AddSearch(myCreditorName = new SimpleSearch("RQ", "CreditorName", false));
      AddSearch(myPhone1 = new SimpleSearch("RQ", "Phone1", false));
      AddSearch(myFax1 = new SimpleSearch("RQ", "Fax1", false));
      AddSearch(myDeliverPhone1 = new SimpleSearch("RQ", "DeliverPhone1", false));
      AddSearch(myDeliverFax1 = new SimpleSearch("RQ", "DeliverFax1", false));
      AddSearch(myAttention = new SimpleSearch("RQ", "Attention", false));
      // Here the property name (Agent) and the column name (PurchaseAgent) differ, unlike every
      // other entry in this list.
      AddSearch(myAgent = new SimpleSearch("RQ", "PurchaseAgent", false));
      AddSearch(myDescription = new SimpleSearch("RQ", "Description", false));
      AddSearch(myInvAddr1 = new SimpleSearch("RQ", "InvAddr1", false));
      AddSearch(myInvAddr2 = new SimpleSearch("RQ", "InvAddr2", false));
      AddSearch(myInvAddr3 = new SimpleSearch("RQ", "InvAddr3", false));
      AddSearch(myInvAddr4 = new SimpleSearch("RQ", "InvAddr4", false));
      AddSearch(myDeliverAddr1 = new SimpleSearch("RQ", "DeliverAddr1", false));
      AddSearch(myDeliverAddr2 = new SimpleSearch("RQ", "DeliverAddr2", false));
      AddSearch(myDeliverAddr3 = new SimpleSearch("RQ", "DeliverAddr3", false));
      AddSearch(myDeliverAddr4 = new SimpleSearch("RQ", "DeliverAddr4", false));
      AddSearch(myRemark1 = new SimpleSearch("RQ", "Remark1", false));
      AddSearch(myRemark2 = new SimpleSearch("RQ", "Remark2", false));
      AddSearch(myRemark3 = new SimpleSearch("RQ", "Remark3", false));
      AddSearch(myRemark4 = new SimpleSearch("RQ", "Remark4", false));
      AddSearch(myNote = new SimpleSearch("RQ", "Note", false));
      AddSearch(myDocDate = new SimpleSearch("RQ", "DocDate", true));
      #endregion 

      // Both strings start empty rather than null, so their getters return "" until a caller
      // assigns a value.
      myUDF = "";
      myDetailUDF = "";
    }
  }

  /// <summary>
  /// Marked serializable, unlike RequestQuotationCriteria. The constructor's DBSetting is not kept
  /// in a field, so it is not part of the serialized state.
  /// </summary>
  [Serializable()]
  public class RequestQuotationAdvanceCriteria : SearchCriteria
  {
    /// <summary>
    /// Fills the list in one pass and uses dbSetting only to build the UDFUtil that appends
    /// user-defined fields. Each caption comes from Localizer.GetString, so labels reflect the
    /// localization in effect when this constructor runs.
    /// </summary>
    public RequestQuotationAdvanceCriteria(DBSetting dbSetting)
    {
      // A SearchDecorator with empty table and column arguments carries only a caption. It is
      // added immediately before the header fields it introduces.
      Add(new SearchDecorator("", "", Localizer.GetString(RequestQuotationStringId.Code_MasterSearchFields)));
      // Filter entries take a FilterControlType that picks the kind of input control, such as
      // document, date, creditor, term, agent or user. TextSearch, NumberSearch, MemoSearch and
      // BooleanSearch entries take only table, column and caption.
      Add(new Filter("RQ", "DocNo", Localizer.GetString(RequestQuotationStringId.Code_RequestQuotationNo), FilterControlType.RequestQuotation));
      Add(new Filter("RQ", "DocDate", Localizer.GetString(RequestQuotationStringId.Code_RequestQuotationDate), FilterControlType.Date));
      Add(new Filter("RQ", "CreditorCode", Localizer.GetString(RequestQuotationStringId.Code_CreditorCode), FilterControlType.Creditor));
      Add(new Filter("RQ", "DisplayTerm", Localizer.GetString(RequestQuotationStringId.Code_CreditTerm), FilterControlType.DisplayTerm));
      Add(new Filter("RQ", "PurchaseAgent", Localizer.GetString(RequestQuotationStringId.Code_PurchaseAgent), FilterControlType.PurchaseAgent));
      Add(new TextSearch("RQ", "CreditorName", Localizer.GetString(RequestQuotationStringId.Code_CreditorName)));
      Add(new TextSearch("RQ", "Phone1", Localizer.GetString(RequestQuotationStringId.Code_Phone)));
      Add(new TextSearch("RQ", "Fax1", Localizer.GetString(RequestQuotationStringId.Code_Fax)));
      Add(new TextSearch("RQ", "Attention", Localizer.GetString(RequestQuotationStringId.Code_Attention)));
      // Ref and DeliverContact appear only in this advanced list; RequestQuotationCriteria has no
      // simple search for either.
      Add(new TextSearch("RQ", "Ref", Localizer.GetString(RequestQuotationStringId.Code_Ref)));
      Add(new TextSearch("RQ", "Description", Localizer.GetString(RequestQuotationStringId.Code_Description)));
      Add(new TextSearch("RQ", "InvAddr1", Localizer.GetString(RequestQuotationStringId.Code_InvAddr1)));
      Add(new TextSearch("RQ", "InvAddr2", Localizer.GetString(RequestQuotationStringId.Code_InvAddr2)));
      Add(new TextSearch("RQ", "InvAddr3", Localizer.GetString(RequestQuotationStringId.Code_InvAddr3)));
      Add(new TextSearch("RQ", "InvAddr4", Localizer.GetString(RequestQuotationStringId.Code_InvAddr4)));
      Add(new TextSearch("RQ", "DeliverAddr1", Localizer.GetString(RequestQuotationStringId.Code_DeliverAddr1)));
      Add(new TextSearch("RQ", "DeliverAddr2", Localizer.GetString(RequestQuotationStringId.Code_DeliverAddr2)));
      Add(new TextSearch("RQ", "DeliverAddr3", Localizer.GetString(RequestQuotationStringId.Code_DeliverAddr3)));
      Add(new TextSearch("RQ", "DeliverAddr4", Localizer.GetString(RequestQuotationStringId.Code_DeliverAddr4)));
      Add(new TextSearch("RQ", "DeliverPhone1", Localizer.GetString(RequestQuotationStringId.Code_DeliveryPhone)));
      Add(new TextSearch("RQ", "DeliverFax1", Localizer.GetString(RequestQuotationStringId.Code_DeliveryFax)));
      Add(new TextSearch("RQ", "DeliverContact", Localizer.GetString(RequestQuotationStringId.Code_DeliveryContact)));
      Add(new NumberSearch("RQ", "Total", Localizer.GetString(RequestQuotationStringId.Code_Total)));
      Add(new NumberSearch("RQ", "Footer1Amt", Localizer.GetString(RequestQuotationStringId.Code_Footer1Amount)));
      Add(new NumberSearch("RQ", "Footer2Amt", Localizer.GetString(RequestQuotationStringId.Code_Footer2Amount)));
      Add(new NumberSearch("RQ", "Footer3Amt", Localizer.GetString(RequestQuotationStringId.Code_Footer3Amount)));
      Add(new TextSearch("RQ", "CurrencyCode", Localizer.GetString(RequestQuotationStringId.Code_CurrencyCode)));
      Add(new NumberSearch("RQ", "CurrencyRate", Localizer.GetString(RequestQuotationStringId.Code_CurrencyRate)));
      // This caption uses the id ToTaxCurrencyRate, which lacks the Code_ prefix that the
      // neighbouring ids have.
      Add(new NumberSearch("RQ", "ToTaxCurrencyRate", Localizer.GetString(RequestQuotationStringId.ToTaxCurrencyRate)));
      Add(new NumberSearch("RQ", "NetTotal", Localizer.GetString(RequestQuotationStringId.Code_NetTotal)));
      Add(new NumberSearch("RQ", "LocalNetTotal", Localizer.GetString(RequestQuotationStringId.Code_LocalNetTotal)));
      Add(new NumberSearch("RQ", "Tax", Localizer.GetString(RequestQuotationStringId.Code_Tax)));
      // Note is added as a MemoSearch, while the Remark columns that follow use TextSearch.
      Add(new MemoSearch("RQ", "Note", Localizer.GetString(RequestQuotationStringId.Code_Note)));
      Add(new TextSearch("RQ", "Remark1", Localizer.GetString(RequestQuotationStringId.Code_Remark1)));
      Add(new TextSearch("RQ", "Remark2", Localizer.GetString(RequestQuotationStringId.Code_Remark2)));
      Add(new TextSearch("RQ", "Remark3", Localizer.GetString(RequestQuotationStringId.Code_Remark3)));
      Add(new TextSearch("RQ", "Remark4", Localizer.GetString(RequestQuotationStringId.Code_Remark4)));
      Add(new TextSearch("RQ", "RefDocNo", Localizer.GetString(RequestQuotationStringId.Code_RefDocNo)));
      Add(new TextSearch("RQ", "PurchaseLocation", Localizer.GetString(RequestQuotationStringId.Code_PurchaseLocation)));
      // The audit columns are filters: the user IDs use the User control and the timestamps use
      // DateTime.
      Add(new Filter("RQ", "CreatedUserID", Localizer.GetString(RequestQuotationStringId.Code_CreatedUser), FilterControlType.User));
      Add(new Filter("RQ", "LastModifiedUserID", Localizer.GetString(RequestQuotationStringId.Code_LastModifiedUser), FilterControlType.User));
      Add(new Filter("RQ", "CreatedTimeStamp", Localizer.GetString(RequestQuotationStringId.Code_CreatedTimestamp), FilterControlType.DateTime));
      Add(new Filter("RQ", "LastModified", Localizer.GetString(RequestQuotationStringId.Code_LastModifiedTime), FilterControlType.DateTime));
      // The three BooleanSearch entries close the fixed header list. CalcDiscountOnUnitPrice takes
      // its caption from RequestQuotationColumnStringId instead of RequestQuotationStringId.
      Add(new BooleanSearch("RQ", "Cancelled", Localizer.GetString(RequestQuotationStringId.Code_CancelledDocument)));
      Add(new BooleanSearch("RQ", "Transferable", Localizer.GetString(RequestQuotationStringId.Code_TransferableDocument)));
      Add(new BooleanSearch("RQ", "CalcDiscountOnUnitPrice", Localizer.GetString(RequestQuotationColumnStringId.CalcDiscountOnUnitPrice)));

      // Created once and used twice: first for header UDFs and then for detail UDFs. Because this
      // call sits between the fixed header fields and the detail heading, the header UDF fields
      // land in the header section.
      UDFUtil udfUtil = new UDFUtil(dbSetting);
      // Passes "RQ" for both arguments, matching the alias used by the header entries above.
      udfUtil.AddUDFIntoAdvancedSearch(this, "RQ", "RQ");

      // The second heading begins the detail section; every entry after it uses the "B" alias.
      Add(new SearchDecorator("", "", Localizer.GetString(RequestQuotationStringId.Code_DetailSearchFields)));
      // ItemCode, Location, ProjNo and DeptNo are filters with lookup controls, while the
      // remaining detail columns use text, memo or number searches.
      Add(new Filter("B", "ItemCode", Localizer.GetString(RequestQuotationStringId.Code_ItemCode), FilterControlType.Item));
      Add(new TextSearch("B", "Description", Localizer.GetString(RequestQuotationStringId.Code_ItemDescription)));
      Add(new MemoSearch("B", "FurtherDescription", Localizer.GetString(RequestQuotationStringId.Code_ItemFurtherDescription)));
      Add(new Filter("B", "Location", Localizer.GetString(RequestQuotationStringId.Code_Location), FilterControlType.Location));
      Add(new Filter("B", "ProjNo", Localizer.GetString(RequestQuotationStringId.Code_Project), FilterControlType.Project));
      Add(new Filter("B", "DeptNo", Localizer.GetString(RequestQuotationStringId.Code_Department), FilterControlType.Department));
      Add(new TextSearch("B", "UOM", Localizer.GetString(RequestQuotationStringId.Code_UOM)));
      Add(new NumberSearch("B", "Qty", Localizer.GetString(RequestQuotationStringId.Code_Quantity)));
      // The UnitPrice column is labelled with the Code_UnitCost caption.
      Add(new NumberSearch("B", "UnitPrice", Localizer.GetString(RequestQuotationStringId.Code_UnitCost)));
      Add(new NumberSearch("B", "SubTotal", Localizer.GetString(RequestQuotationStringId.Code_SubTotal)));
      Add(new TextSearch("B", "TaxType", Localizer.GetString(RequestQuotationStringId.Code_TaxType)));
      Add(new NumberSearch("B", "TaxRate", Localizer.GetString(RequestQuotationStringId.Code_TaxRate)));
      Add(new NumberSearch("B", "Tax", Localizer.GetString(RequestQuotationStringId.Code_Tax)));
      // DeliveryDate is a Date filter, while EstimatedDeliveryDate on the next line is added as a
      // TextSearch.
      Add(new Filter("B", "DeliveryDate", Localizer.GetString(RequestQuotationStringId.Code_DeliveryDate), FilterControlType.Date));
      Add(new TextSearch("B", "EstimatedDeliveryDate", Localizer.GetString(RequestQuotationStringId.Code_EstimatedDeliveryDate)));
      Add(new TextSearch("B", "Numbering", Localizer.GetString(RequestQuotationStringId.Code_Numbering)));

      // Detail UDFs come last. This call passes "RQDTL" as the first argument and "B" as the
      // second, so the second argument matches the detail alias used above, while the first
      // differs from it.
      udfUtil.AddUDFIntoAdvancedSearch(this, "RQDTL", "B");
    }
  }
}
