/*
 * Fills a DevExpress report with a GST return and decides which tax type codes count toward each
 * return box. The constructor stores the period, rate and version settings. It then picks the
 * official code lists (the Govt lists) for the partial-exemption, de minimis and GST version
 * choices. Next it reads the TaxType table and copies every user tax type whose IRASTaxCode is in
 * one of those lists into the matching local list. It calls InitializeComponent last. The public
 * setters then write formatted values into labels, so they can only run after the constructor has
 * finished.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using System.Collections;
using CYDETOR.Data;
using System.Xml.XPath;
using System.Xml.Xsl;
using CYDETOR.TelroNex.Const;

namespace CYDETOR.TelroNex.GSTProcessor
{
 public partial class XtraReportGST03 : DevExpress.XtraReports.UI.XtraReport
 {
     /// <summary>
     /// Obtained in the constructor for the same DBSetting; SetSupplyTaxableAmount and
     /// SetPurchaseTaxableAmount format amounts through it, so label text follows its currency
     /// settings.
     /// </summary>
     private TelroNex.Settings.DecimalSetting myDecimalSetting;
     /// <summary>
     /// Obtained from the same DBSetting right after the decimal setting.
     /// </summary>
     private TelroNex.Authentication.UserAuthentication myUserAuthentication;
     private ArrayList myOtherCodesList = new ArrayList();
     private CYDETOR.Data.DBSetting myDBSetting;
     /// <summary>
     /// The period bounds feed the date labels and the mixed-version check for version 3, so they
     /// are assigned before either is used.
     /// </summary>
     private DateTime myStartDate;
     private DateTime myEndDate;
     private decimal myGSTRate;
     /// <summary>
     /// Only the values 1, 2 and 3 change the code lists; any other value keeps the lists as
     /// declared.
     /// </summary>
     private int myGSTVersion;
     private string myGAFVersion;
     private decimal myCodeTax1;
     private decimal myCodeTax2;
     private decimal myCodeTax3;
     private decimal myCodeTax4;
     private decimal myCodeTax5;
     private decimal myCodeTax6;

     private System.ComponentModel.IContainer components;
     /// <summary>
     /// The bands and controls below are created and laid out by InitializeComponent; they stay
     /// null until it runs at the end of the constructor, so no setter may be called before then.
     /// </summary>
     private DetailBand Detail;
     private TopMarginBand TopMargin;
     private BottomMarginBand BottomMargin;
     private XRPictureBox xrPictureBox2;
     private XRPictureBox xrPictureBox1;
     private ReportHeaderBand ReportHeader;
     private XRPanel xrPanel1;
     private XRLabel xrLabel1;
     private XRLabel xrLabel2;
     private XRLabel xrLabel3;
     private XRLabel xrLabel6;
     private XRLine Line3;
     private XRLine Line2;
     private XRLine Line6;
     private XRLine Line7;
     private XRLine Line5;
     private XRLine Line4;
     private XRLine Line8;
     private XRLine Line9;
     private XRLabel xrLabel5;
     private XRCheckBox xrCheckBoxAmendment;
     private XRLabel xrLabel32;
     private XRLabel xrLabel22;
     /// <summary>
     /// Filled by SetToDate with a computed deadline, not with a caller-supplied value.
     /// </summary>
     private XRLabel xrLabelDueDate;
     private XRLabel xrLabel21;
     private XRLabel xrLabel17;
     private XRLabel xrLabelToDate;
     private XRLabel xrLabel19;
     private XRLabel xrLabel16;
     private XRLabel xrLabel15;
     private XRLabel xrLabel10;
     private XRLabel xrLabelStartDate;
     private XRLabel xrLabel13;
     private XRLabel xrLabel14;
     private XRLabel xrLabel8;
     private XRLabel xrLabelCompanyName;
     /// <summary>
     /// One of three GST number labels, one per panel, all given the same text by SetGSTNo.
     /// </summary>
     private XRLabel xrLabelGSTNo1;
     private XRLabel xrLabel26;
     private XRLabel xrLabel27;
     private XRLabel xrLabelSTax;
     private XRLabel xrLabelSTaxableAmt;
     private XRLabel xrLabel25;
     private XRLabel xrLabel24;
     private XRLabel xrLabel23;
     private XRLabel xrLabel30;
     private XRLabel xrLabel29;
     private XRLine xrLine1;
     private XRPanel xrPanel2;
     private XRLabel xrLabel54;
     private XRLine xrLine8;
     private XRLine xrLine7;
     private XRLabel xrLabel62;
     private XRLine xrLine5;
     private XRLine xrLine4;
     private XRLine xrLine3;
     private XRLine xrLine2;
     private XRLine xrLine6;
     private XRLabel xrLabel58;
     private XRLabel xrLabel55;
     private XRLabel xrLabelGSTNo2;
     private XRLabel xrLabel31;
     private XRLabel xrLabel33;
     private XRLabel xrLabelPTax;
     private XRLabel xrLabelPTaxableAmt;
     private XRLabel xrLabel36;
     private XRLabel xrLabel37;
     private XRLabel xrLabel38;
     private XRLabel xrLabel39;
     private XRLabel xrLabel46;
     private XRLabel xrLabelTaxClaimable;
     private XRLabel xrLabel44;
     private XRLabel xrLabel45;
     private XRLabel xrLabel40;
     private XRLabel xrLabel41;
     private XRLabel xrLabelTaxPayable;
     private XRCheckBox xrCheckBoxNo1;
     private XRCheckBox xrCheckBoxYes1;
     private XRLabel xrLabel47;
     private XRLabel xrLabelOtherSuppliesTaxableAmt;
     private XRLabel xrLabel71;
     private XRLabel xrLabelOtherSuppliesTaxableAmtTitle;
     private XRLabel xrLabelISTaxableAmt;
     private XRLabel xrLabel68;
     private XRLabel xrLabel69;
     private XRLabel xrLabelReliefTaxableAmt;
     private XRLabel xrLabel65;
     private XRLabel xrLabel66;
     private XRLabel xrLabelESTaxableAmt;
     private XRLabel xrLabel60;
     private XRLabel xrLabel63;
     private XRLabel xrLabelExportTaxableAmt;
     private XRLabel xrLabel53;
     private XRLabel xrLabel56;
     private XRLabel xrLabel51;
     private XRLabel xrLabelZeroRatedTaxableAmt;
     private XRLabel xrLabel49;
     private XRLabel xrLabel50;
     private XRLabel xrLabelAJS_ARBDTaxableAmtWithTax;
     private XRLabel xrLabel80;
     private XRLabel xrLabel81;
     private XRLabel xrLabelAJP_ARBDTaxableAmtWithTax;
     private XRLabel xrLabel77;
     private XRLabel xrLabel78;
     private XRLabel xrLabelCapitalGoodsTaxableAmt;
     private XRLabel xrLabel74;
     private XRLabel xrLabel75;
     private XRLine xrLine9;
     private XRLabel xrLabel131;
     private XRPanel xrPanel3;
     private XRLabel xrLabel126;
     private XRLabel xrLabel127;
     private XRLabel xrLabel128;
     private XRLabel xrLabelGSTNo3;
     private XRLabel xrLabel130;
     private XRLine xrLine15;
     private XRLine xrLine14;
     private XRLine xrLine16;
     private XRLine xrLine13;
     private XRLine xrLine12;
     private XRLine xrLine11;
     private XRLine xrLine10;
     private XRLabel xrLabel82;
     private XRTable xrTable1;
     private XRTableRow xrTableRow1;
     private XRTableCell xrTableCell1;
     private XRTableCell xrTableCell2;
     private XRTableCell xrTableCell3;
     private XRTableRow xrTableRow2;
     private XRTableCell xrTableCell4;
     private XRTableCell xrTableCell5;
     private XRTableCell xrTableCell6;
     private XRLabel xrLabel110;
     private XRLabel xrLabel109;
     private XRLabel xrLabelCode5;
     private XRLabel xrLabelCode4;
     private XRLabel xrLabelCode3;
     private XRLabel xrLabelCode2;
     private XRLabel xrLabelCode1;
     private XRLabel xrLabelCodeTotalTax;
     private XRLabel xrLabel96;
     private XRLabel xrLabel93;
     private XRLabel xrLabelCodeTax6;
     private XRLabel xrLabel91;
     private XRLabel xrLabelCodeTax5;
     private XRLabel xrLabel89;
     private XRLabel xrLabelCodeTax4;
     private XRLabel xrLabel87;
     private XRLabel xrLabelCodeTax3;
     private XRLabel xrLabel85;
     private XRLabel xrLabelCodeTax2;
     private XRLabel xrLabel83;
     private XRLabel xrLabelCodeTax1;
     private XRLabel xrLabel117;
     private XRLabel xrLabel116;
     private XRLabel xrLabel115;
     private XRLabel xrLabel114;
     private XRLabel xrLabel113;
     private XRLabel xrLabel108;
     private XRLabel xrLabelCodePercent6;
     private XRLabel xrLabelCodePercent5;
     private XRLabel xrLabelCodePercent4;
     private XRLabel xrLabelCodePercent3;
     private XRLabel xrLabelCodePercent2;
     private XRLabel xrLabelCodePercent1;
     private XRLabel xrLabel112;
     private XRLabel xrLabel118;
     private XRLabel xrLabel141;
     private XRLabel xrLabelOldICNo;
     private XRLabel xrLabel139;
     private XRLabel xrLabel138;
     private XRLabel xrLabel133;
     private XRLabel xrLabelSign;
     private XRLabel xrLabel135;
     private XRLabel xrLabelDeclarationDate;
     private XRLabel xrLabel137;
     private XRLabel xrLabel125;
     private XRLabel xrLabelNationality;
     private XRLabel xrLabel123;
     private XRLabel xrLabelPassportNo;
     private XRLabel xrLabel121;
     private XRLabel xrLabelNewICNo;
     private XRLabel xrLabel119;
     private XRLabel xrLabelAutorizedName;
     private XRRichText xrRichText1;
     private XRPageBreak xrPageBreak2;
     private XRPageBreak xrPageBreak1;
     private XRLabel xrLabelNo1;
     private XRLabel xrLabelYes1;
     private XRLabel xrLabelAmendment;
     private XRLabel xrLabel4;
     private XRLabel xrLabel61;
     private XRLabel xrLabel7;
     private XRTable xrTable2;
     private XRTableRow xrTableRow3;
     private XRTableCell xrTableCell7;
     private XRTableRow xrTableRow4;
     private XRTableCell xrTableCell8;
     private XRLabel xrLabel147;
     private XRLabel xrLabelReceivedDate;
     private XRLabel xrLabel144;
     private XRLabel xrLabel145;
     private XRLabel xrLabelPostmarkDate;
     private XRLabel xrLabel142;
     private XRLabel xrLabel9;
     private XRLabel xrLabel11;
     private XRLabel xrLabel12;
     private XRLabel xrLabel18;

     /// <summary>
     /// Local lists hold tax type codes as the program's transactions use them, one list per return
     /// box. Each starts with built-in codes and grows in the constructor with user tax types
     /// mapped through IRASTaxCode. A code may sit in several lists: TX-CG is in the purchase
     /// taxable, purchase tax and capital goods lists. TX-RE counts toward the purchase taxable
     /// amount but not the purchase tax, while the AJP adjustment codes count only toward tax.
     /// </summary>
     private List<string> myPurchaseTaxableAmtList = new List<string>(new string[] { "TX-S", "TX-Z", "TX-I", "TX-CG", "TX-FRS", "TX-IES", "TX-IES-CG", "TX-RE", "TX-RE-CG", "IM", "IM-CG" });
     private List<string> myPurchaseTaxList = new List<string>(new string[] { "TX-S", "TX-Z", "TX-I", "TX-CG", "TX-FRS", "TX-IES", "TX-IES-CG", "IM", "IM-CG", "AJP-ARBD", "AJP-APBD", "AJP-CG", "AJP-A", "AJP-O" });
     private List<string> mySupplyTaxableAmtList = new List<string>(new string[] { "SR-S", "SR-CG", "SR-MS", "DS", "DS-I", "DS-ATMS" });
     private List<string> mySupplyTaxList = new List<string>(new string[] { "SR-S", "SR-CG", "SR-MS", "DS", "DS-I", "DS-ATMS", "AJS-ARBD", "AJS-APBD", "AJS-CG", "AJS-A", "AJS-O" });
     private List<string> myZeroRatedTaxableAmtList = new List<string>(new string[] { "ZRL" });
     private List<string> myExportTaxableAmtList = new List<string>(new string[] { "ZRE", "ZRE-CG", "ZDA", "ZDA-CG" });
     private List<string> myESTaxableAmtList = new List<string>(new string[] { "ES", "ES-CG", "ES-GU", "IES" });
     private List<string> myReliefTaxableAmtList = new List<string>(new string[] { "RS", "RS-CG" });
     private List<string> myISTaxableAmtList = new List<string>(new string[] { "IS" });
     private List<string> myOtherSuppliesTaxableAmtList = new List<string>(new string[] { "OS", "OS-TXM", "OS-TXM-CG", "GS", "GS-CG", "NTX", "NTX-CG" });
     private List<string> myCapitalGoodsTaxableAmtList = new List<string>(new string[] { "TX-CG", "TX-IES-CG", "TX-RE-CG", "IM-CG" });

     /// <summary>
     /// Official codes compared against each TaxType row's IRASTaxCode; a row matching a Govt list
     /// is added to the local list of the same name without the Govt prefix. The purchase pair is
     /// chosen in the constructor from the exemption flags, and the zero-rated, export and
     /// other-supplies entries depend on the GST version.
     /// </summary>
     private List<string> myGovtPurchaseTaxableAmtList = new List<string>(new string[] { "TX", "TX-CG", "TX-FRS", "TX-IES", "TX-RE", "TX-ES", "IM", "IM-CG" });
     private List<string> myGovtPurchaseTaxList = new List<string>(new string[] { "TX", "TX-CG", "TX-FRS", "TX-IES", "TX-RE", "TX-ES", "IM", "IM-CG", "AJP"});
     private List<string> myGovtSupplyTaxableAmtList = new List<string>(new string[] { "SR", "SR-MS", "DS" });
     private List<string> myGovtSupplyTaxList = new List<string>(new string[] { "SR", "SR-MS", "DS", "AJS" });
     private List<string> myGovtZeroRatedTaxableAmtList = new List<string>(new string[] { "ZRL" });
     private List<string> myGovtExportTaxableAmtList = new List<string>(new string[] { "ZRE", "ZDA" });
     private List<string> myGovtESTaxableAmtList = new List<string>(new string[] { "ES", "IES" });
     private List<string> myGovtReliefTaxableAmtList = new List<string>(new string[] { "RS" });
     private List<string> myGovtISTaxableAmtList = new List<string>(new string[] { "IS" });
     private List<string> myGovtOtherSuppliesTaxableAmtList = new List<string>(new string[] { "OS", "OS-TXM", "GS", "NTX" });
     private List<string> myGovtCapitalGoodsTaxableAmtList = new List<string>(new string[] { "TX-CG", "IM-CG" });

     /// <summary>
     /// Order matters: the dates must be stored before the mixed-version check, and every list must
     /// be final before the TaxType loop copies mappings into it. InitializeComponent comes last,
     /// after all data setup.
     /// </summary>
     public XtraReportGST03(DBSetting dbSetting, bool isPartialExemption, bool isDeminimis, decimal gstRate, int gstVersion, string gafVersion, DateTime startDate, DateTime endDate)
     {
         myDBSetting = dbSetting;
         myGSTRate = gstRate;
         myGSTVersion = gstVersion;
         myGAFVersion = gafVersion;
         myStartDate = startDate;
         myEndDate = endDate;

         myDecimalSetting = TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting);
         myUserAuthentication = TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting);

         // Trace of the three outcomes. With partial exemption and de minimis, TX-ES is in both
         // purchase lists and TX-RE only in the taxable one. With partial exemption without de
         // minimis, TX-ES is in neither and TX-RE only in the taxable one. Without partial
         // exemption, TX-RE is in both and TX-ES in neither.
         if (isPartialExemption)
         {
             if (isDeminimis)
             {
                 myGovtPurchaseTaxableAmtList = new List<string>(new string[] { "TX", "TX-CG", "TX-FRS", "TX-IES", "TX-RE", "TX-ES", "IM", "IM-CG" });
                 myGovtPurchaseTaxList = new List<string>(new string[] { "TX", "TX-CG", "TX-FRS", "TX-IES", "TX-ES", "IM", "IM-CG", "AJP" });
             }
             else
             {
                 myGovtPurchaseTaxableAmtList = new List<string>(new string[] { "TX", "TX-CG", "TX-FRS", "TX-IES", "TX-RE" , "IM", "IM-CG" });
                 myGovtPurchaseTaxList = new List<string>(new string[] { "TX", "TX-CG", "TX-FRS", "TX-IES", "IM", "IM-CG", "AJP" });
             }
         }
         else {
             myGovtPurchaseTaxableAmtList = new List<string>(new string[] { "TX", "TX-CG", "TX-FRS", "TX-IES", "TX-RE", "IM", "IM-CG" });
             myGovtPurchaseTaxList = new List<string>(new string[] { "TX", "TX-CG", "TX-FRS", "TX-IES", "TX-RE", "IM", "IM-CG", "AJP"});
         }

         // Version 1 moves ZDA and ZDA-CG from export into zero-rated, leaving only ZRE codes as
         // export, and empties other supplies. That empty Govt list also means no user tax type
         // can be mapped into other supplies.
         if (myGSTVersion == 1)
         {
             myZeroRatedTaxableAmtList = new List<string>(new string[] { "ZRL", "ZDA", "ZDA-CG" });
             myExportTaxableAmtList = new List<string>(new string[] { "ZRE", "ZRE-CG" });
             myOtherSuppliesTaxableAmtList = new List<string>(new string[] { });

             myGovtZeroRatedTaxableAmtList = new List<string>(new string[] { "ZRL", "ZDA" });
             myGovtExportTaxableAmtList = new List<string>(new string[] { "ZRE" });
             myGovtOtherSuppliesTaxableAmtList = new List<string>(new string[] { });
         }
         else if (myGSTVersion == 2)
         {
             myZeroRatedTaxableAmtList = new List<string>(new string[] { "ZRL", "NTX", "NTX-CG" });
             myOtherSuppliesTaxableAmtList = new List<string>(new string[] { });

             myGovtZeroRatedTaxableAmtList = new List<string>(new string[] { "ZRL", "NTX" });
             myGovtOtherSuppliesTaxableAmtList = new List<string>(new string[] { });
         }
         else if (myGSTVersion == 3)
         {
             // For version 3, NTX joins zero-rated only when the stored start and end dates make
             // the period a mixed-version one; otherwise every list keeps its declared values.
             if (GSTProcessorInfo.IsMixedGSTVersion(myStartDate, myEndDate))
             {
                 myZeroRatedTaxableAmtList = new List<string>(new string[] { "ZRL", "NTX", "NTX-CG" });
                 myGovtZeroRatedTaxableAmtList = new List<string>(new string[] { "ZRL", "NTX" });
             }
         }

         // ISNULL turns a null IRASTaxCode into an empty string, so rows with a missing or empty
         // mapping are excluded and never reach the Contains checks.
         DataTable dtIRASTaxCode = myDBSetting.GetDataTable("Select * From TaxType Where ISNULL(IRASTaxCode, '') != ''", false);
         // Each row is tested against every Govt list, so one tax type can land in several local
         // lists. For example, a row with TaxType SR-LOCAL and IRASTaxCode SR is added to both the
         // supply taxable and supply tax lists. The Contains guards on the local lists stop
         // duplicates when the type name already matches a built-in code. The matching uses List
         // Contains with default string equality, so it is case-sensitive.
         foreach (DataRow drIRASTaxCode in dtIRASTaxCode.Rows)
         {
             string taxType = drIRASTaxCode["TaxType"].ToString();
             string irasTaxCode = drIRASTaxCode["IRASTaxCode"].ToString();

             if (myGovtSupplyTaxableAmtList.Contains(irasTaxCode) && !mySupplyTaxableAmtList.Contains(taxType))
                 mySupplyTaxableAmtList.Add(taxType);
             if (myGovtSupplyTaxList.Contains(irasTaxCode) && !mySupplyTaxList.Contains(taxType))
                 mySupplyTaxList.Add(taxType);

             if (myGovtPurchaseTaxableAmtList.Contains(irasTaxCode) && !myPurchaseTaxableAmtList.Contains(taxType))
                 myPurchaseTaxableAmtList.Add(taxType);
             if (myGovtPurchaseTaxList.Contains(irasTaxCode) && !myPurchaseTaxList.Contains(taxType))
                 myPurchaseTaxList.Add(taxType);

             // Under version 2, an NTX-mapped tax type lands here in zero-rated, because the
             // other-supplies Govt list is empty.
             if (myGovtZeroRatedTaxableAmtList.Contains(irasTaxCode) && !myZeroRatedTaxableAmtList.Contains(taxType))
                 myZeroRatedTaxableAmtList.Add(taxType);
             if (myGovtExportTaxableAmtList.Contains(irasTaxCode) && !myExportTaxableAmtList.Contains(taxType))
                 myExportTaxableAmtList.Add(taxType);
             if (myGovtESTaxableAmtList.Contains(irasTaxCode) && !myESTaxableAmtList.Contains(taxType))
                 myESTaxableAmtList.Add(taxType);
             if (myGovtReliefTaxableAmtList.Contains(irasTaxCode) && !myReliefTaxableAmtList.Contains(taxType))
                 myReliefTaxableAmtList.Add(taxType);
             if (myGovtISTaxableAmtList.Contains(irasTaxCode) && !myISTaxableAmtList.Contains(taxType))
                 myISTaxableAmtList.Add(taxType);
             if (myGovtOtherSuppliesTaxableAmtList.Contains(irasTaxCode) && !myOtherSuppliesTaxableAmtList.Contains(taxType))
                 myOtherSuppliesTaxableAmtList.Add(taxType);

             // Capital goods is checked separately from the purchase lists, so a type mapped to
             // TX-CG or IM-CG counts in both the purchase figures and capital goods.
             if (myGovtCapitalGoodsTaxableAmtList.Contains(irasTaxCode) && !myCapitalGoodsTaxableAmtList.Contains(taxType))
                 myCapitalGoodsTaxableAmtList.Add(taxType);
         }

         // De minimis partial exemption adds TX-ES-CG to capital goods after the loop. The
         // Contains check skips the add if a TaxType of that exact name was already copied in from
         // the table.
         if (isPartialExemption)
         {
             if (isDeminimis)
             {
                 if (!myCapitalGoodsTaxableAmtList.Contains("TX-ES-CG"))
                     myCapitalGoodsTaxableAmtList.Add("TX-ES-CG");
             }
         }
         
         // This creates every band and label; the setters below write into these controls, so they
         // can only run once this call has returned.
         InitializeComponent();
     }

     /// <summary>
     /// Writes the same number to all three panels so every page of the return shows it.
     /// </summary>
     public void SetGSTNo(string gstNo)
     {
         this.xrLabelGSTNo1.Text = gstNo;
         this.xrLabelGSTNo2.Text = gstNo;
         this.xrLabelGSTNo3.Text = gstNo;
     }
     
     /// <summary>
     /// Besides the company name, this is the only public path that fills the start, end and due
     /// date labels. A caller that skips it leaves those three labels with their designer text.
     /// </summary>
     public void SetCompanyName(string companyName)
     {
         this.xrLabelCompanyName.Text = companyName;
         SetStartDate();
         SetToDate();
     }

     private void SetStartDate()
     {
         // The invariant culture keeps the two-digit day, two-digit month, four-digit year and the
         // " - " separators the same on any machine culture.
         this.xrLabelStartDate.Text = myStartDate.ToString("dd - MM - yyyy", System.Globalization.CultureInfo.InvariantCulture);
     }

     private void SetToDate()
     {
         this.xrLabelToDate.Text = myEndDate.ToString("dd - MM - yyyy", System.Globalization.CultureInfo.InvariantCulture);
         // The due date is the last day of the month after the period's end month. It is the first
         // of the end month, plus two months, minus one day. A period ending anywhere in month 1
         // gives the first of month 3, less a day: the last day of month 2, whichever of 28 or 29
         // it has. An end in month 12 rolls over to the last day of month 1 of the next year.
         this.xrLabelDueDate.Text = new DateTime(myEndDate.Year, myEndDate.Month, 1).AddMonths(2).AddDays(-1).ToString("dd - MM - yyyy", System.Globalization.CultureInfo.InvariantCulture);
     }

     /// <summary>
     /// The amount is computed by the caller; this only formats it through the decimal setting's
     /// currency format.
     /// </summary>
     public void SetSupplyTaxableAmount(decimal supplyTaxableAmount)
     {
         this.xrLabelSTaxableAmt.Text = myDecimalSetting.FormatCurrency(supplyTaxableAmount);
     }

     /// <summary>
     /// Formats the purchase total the same way, through the decimal setting's currency format.
     /// </summary>
     public void SetPurchaseTaxableAmount(decimal purchaseTaxableAmount)
     {
         this.xrLabelPTaxableAmt.Text = myDecimalSetting.FormatCurrency(purchaseTaxableAmount);
     }
 }
}
