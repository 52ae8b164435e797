/*
 * Holds the layout options for a serializable invoicing document report. It covers styles and
 * format strings for detail and package-detail lines, per-line numbering switches, and flags that
 * control which line fields and which lines get merged. The subtotal and unit-price text getters
 * have a fallback for when no text was stored: they return zero formatted through the
 * DecimalSetting obtained in the constructor. The constructor also fixes whether unit prices use
 * sales or purchase formatting, so it must run before those getters are read.
 */
using System;
using System.Xml.Serialization;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.Invoicing
{
  [Serializable]
  public class DocumentReportSetting
  {
    private Style myDetailStyle;
    public Style DetailStyle
    {
      get { return myDetailStyle; }
      set { myDetailStyle = value; }
    }

    private Style myPackageDetailStyle;
    public Style PackageDetailStyle
    {
      get { return myPackageDetailStyle; }
        set { myPackageDetailStyle = value; }
    }

    /// <summary>
    /// The line value fills the {0} placeholder, so with the default format a line numbered 3
    /// renders as "3.".
    /// </summary>
    private string myDetailFormat = "{0}.";
    public string DetailFormat
    {
      get { return myDetailFormat; }
      set { myDetailFormat = value; }
    }

    private string myPackageDetailFormat = "{0}.";
    public string PackageDetailFormat
    {
      get { return myPackageDetailFormat; }
      set { myPackageDetailFormat = value; }
    }

    private string mySubTotalText;
    public string SubTotalText
    {
        get
        {
            // Only null triggers the fallback, so assigning null restores the zero-currency
            // default, while an empty string is kept and returned as is.
            if (this.mySubTotalText == null) return this.myDecimalSetting.FormatCurrency(0);

            return mySubTotalText;
        }
        set { mySubTotalText = value; }
    }

    private string myUnitPriceTextDetail;
    public string UnitPriceTextDetail
    {
        get 
        {
            if (this.myUnitPriceTextDetail == null)
            {
                // The constructor's isSalesDocument argument picks the formatter, so a sales
                // document shows zero as a sales price and any other document shows it as a
                // purchase price.
                if (this.myIsSalesDocument)
                    return this.myDecimalSetting.FormatSalesPrice(0);
                else
                    return this.myDecimalSetting.FormatPurchasePrice(0);
            }
            return myUnitPriceTextDetail; 
        }
        set { myUnitPriceTextDetail = value; }
    }

    private string myUnitPriceTextPackageDetail;
    public string UnitPriceTextPackageDetail
    {
        get 
        {
            // This applies the same null-only fallback and sales/purchase choice as
            // UnitPriceTextDetail, but it stores a separate value for package-detail lines.
            if (this.myUnitPriceTextPackageDetail == null)
            {
                if (this.myIsSalesDocument)
                    return this.myDecimalSetting.FormatSalesPrice(0);
                else
                    return this.myDecimalSetting.FormatPurchasePrice(0);
            }
            return myUnitPriceTextPackageDetail; 
        }
        set { myUnitPriceTextPackageDetail = value; }
    }

    private bool myIsShowNumEachLinesDetail;
    public bool IsShowNumEachLinesDetail
    {
      get { return myIsShowNumEachLinesDetail; }
      set { myIsShowNumEachLinesDetail = value; }
    }

    private bool myIsShowNumEachLinesPackageDetail;
    public bool IsShowNumEachLinesPackageDetail
    {
      get { return myIsShowNumEachLinesPackageDetail; }
      set { myIsShowNumEachLinesPackageDetail = value; }
    }

    private bool myIsMergeDescription;
    public bool IsMergeDescription
    {
      get { return myIsMergeDescription; }
      set { myIsMergeDescription = value; }
    }

    private bool myIsMergeLocation;
    public bool IsMergeLocation
    {
      get { return myIsMergeLocation; }
      set { myIsMergeLocation = value; }
    }

    private bool myIsMergeBatchNo;
    public bool IsMergeBatchNo
    {
        get { return myIsMergeBatchNo; }
        set { myIsMergeBatchNo = value; }
    }

    private bool myIsMergeProjNo;
    public bool IsMergeProjNo
    {
        get { return myIsMergeProjNo; }
        set { myIsMergeProjNo = value; }
    }

    private bool myIsMergeDeptNo;
    public bool IsMergeDeptNo
    {
        get { return myIsMergeDeptNo; }
        set { myIsMergeDeptNo = value; }
    }

    private bool myIsMergeUDF;
    public bool IsMergeUDF
    {
        get { return myIsMergeUDF; }
        set { myIsMergeUDF = value; }
    }

    private bool myIsMergeAdjacentLines;
    public bool IsMergeAdjacentLines
    {
      get { return myIsMergeAdjacentLines; }
      set { myIsMergeAdjacentLines = value; }
    }

    /// <summary>
    /// This is the only merge flag whose default is true; the other merge flags start false.
    /// </summary>
    private bool myIsMergeNonAdjacentLines = true;
    public bool IsMergeNonAdjacentLines
    {
      get { return myIsMergeNonAdjacentLines; }
      set { myIsMergeNonAdjacentLines = value; }
    }

    private bool myIsApplyAutoMergeDetail;
    public bool IsApplyAutoMergeDetail
    {
        get { return myIsApplyAutoMergeDetail; }
        set { myIsApplyAutoMergeDetail = value; }
    }

    /// <summary>
    /// This flag has no setter, so the value passed to the constructor holds for the object's
    /// lifetime.
    /// </summary>
    private bool myIsSalesDocument;
    /// <summary>
    /// [NonSerialized] keeps this field out of binary serialization, so the constructor is the only
    /// code here that assigns it.
    /// </summary>
    [NonSerialized]
    protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;

    public DocumentReportSetting(DBSetting dbSetting, bool isSalesDocument)
    {
      this.myIsSalesDocument = isSalesDocument;
      this.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
    }
  }
}
