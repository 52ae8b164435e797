/*
 * Shows a tax return, or an amendment to one, from the dataset a GSTProcessorEntity carries. The
 * constructor sets up the grids, binds each table the dataset holds to its grid and hides the tab
 * of any optional table that is absent. It also reads the company tax rate and the tax base
 * currency, and grows the code lists held in fields with local tax type names taken from the
 * TaxType table. The order of steps matters: column formats and the capital goods column are set
 * before layouts are attached and data is bound, and the currency is resolved before the caption
 * that depends on it is set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Localization;
using DevExpress.Data;
using CYDETOR.Data;
using DbConvert = CYDETOR.Data.Convert;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using System.IO;
using CYDETOR.TelroNex.Settings;
using System.Diagnostics;
using System.ServiceModel;
using CYDETOR.XtraUtils;
using ICSharpCode.SharpZipLib.Zip;
using System.Linq;
using System.Text;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.GSTProcessor
{
    public partial class FormGSTProcessor : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Filled once in the constructor from myGSTRate with the "0.##" format, so a rate of 7.00
        /// shows as "7" and 6.50 as "6.5".
        /// </summary>
        private string myGSTRateDisplay = "";

        /// <summary>
        /// Starts empty so the Length check in the constructor still works when the registry read
        /// throws, which makes it fall back to the local currency code.
        /// </summary>
        private string taxBaseCurrencyCode = "";

        /// <summary>
        /// Both flags start as true.
        /// </summary>
        private Boolean myIncludeZeroInputTax = true;
        private Boolean myIncludeZeroOutputTax = true;

        /// <summary>
        /// Seed codes for this list; RebuildDrillDownTaxList appends the names of TaxType rows
        /// whose IRASTaxCode is one of ten codes, so the list ends up holding both these codes and
        /// local tax type names.
        /// </summary>
        private List<string> myTTaxableAmtList = new List<string>(new string[] { "SR-S", "SR-CG", "SR-MS", "ZRL", "ZRE", "ZRE-CG", "DS", "DS-ATMS", "DS-I", "RS", "RS-CG", "GS", "GS-CG", "ZDA", "ZDA-CG", "OS-TXM", "OS-TXM-CG", "NTX", "NTX-CG" });

        //Include ES-GU to ensure it pick up the correct GST type (GST-ES)
        private List<string> myETaxableAmtList = new List<string>(new string[] { "ES", "ES-CG", "ES-GU", "IES" });

        /// <summary>
        /// Every tax type added here is also added to myETaxableAmtList, and IES starts in both
        /// lists, so this list stays a subset of that one.
        /// </summary>
        private List<string> myR4TaxableAmtList = new List<string>(new string[] { "IES" });

        //Add RE taxable
        private List<string> myRETaxAmtList = new List<string>(new string[] { "TX-RE" });
        /// <summary>
        /// Unlike myRETaxAmtList above, RebuildDrillDownTaxList never extends this list, so it
        /// keeps only its seed code.
        /// </summary>
        private List<string> myCGARETaxAmtList = new List<string>(new string[] { "TX-RE-CG" });
        /// <summary>
        /// RebuildDrillDownTaxList adds the names of tax types mapped to TX-ES.
        /// </summary>
        private List<string> myESTaxAmtList = new List<string>(new string[] { "TX-ES" });

        /// <summary>
        /// The matching tax list on the next line holds the same eight codes plus AJP.
        /// </summary>
        private List<String> myGovtPurchaseTaxableAmtList = new List<String>(new string[] { "TX", "TX-CG", "TX-FRS", "TX-IES", "TX-RE", "TX-ES", "IM", "IM-CG" });
        /// <summary>
        /// None of the lists from here on is touched by RebuildDrillDownTaxList; they keep their
        /// seed codes.
        /// </summary>
        private List<String> myGovtPurchaseTaxList = new List<String>(new string[] { "TX", "TX-CG", "TX-FRS", "TX-IES", "TX-RE", "TX-ES", "IM", "IM-CG", "AJP" });

        /// <summary>
        /// The matching tax list on the next line holds the same three codes plus AJS.
        /// </summary>
        private List<String> myGovtSupplyTaxableAmtList = new List<String>(new string[] { "SR", "SR-MS", "DS" });
        private List<String> myGovtSupplyTaxList = new List<String>(new string[] { "SR", "SR-MS", "DS", "AJS" });

        /// <summary>
        /// Each of these lists holds only the codes written here.
        /// </summary>
        private List<String> myGovtZeroRatedTaxableAmtList = new List<String>(new string[] { "ZRL" });
        private List<String> myGovtExportTaxableAmtList = new List<String>(new string[] { "ZRE", "ZDA" });
        private List<String> myGovtESTaxableAmtList = new List<String>(new string[] { "ES", "IES" });
        private List<String> myGovtReliefTaxableAmtList = new List<String>(new string[] { "RS" });
        private List<String> myGovtISTaxableAmtList = new List<String>(new string[] { "IS" });
        /// <summary>
        /// Holds the same four codes as the list on the next line.
        /// </summary>
        private List<String> myGovtOtherSuppliesTaxableAmtList = new List<String>(new string[] { "OS", "OS-TXM", "GS", "NTX" });
        private List<String> myGovtOtherSuppliesTaxableAmtGSTVersion3List = new List<String>(new string[] { "OS", "OS-TXM", "GS", "NTX" });

        /// <summary>
        /// Holds NTX, a code that myGovtOtherSuppliesTaxableAmtGSTVersion3List also holds.
        /// </summary>
        private List<String> myGovtZeroRatedTaxableAmtGSTVersion3List = new List<String>(new string[] { "NTX" });
        private List<String> myGovtISTaxableAmtGSTVersion3List = new List<String>(new string[] { "IS" });

        /// <summary>
        /// Holds two of the four codes in myCapitalGoodsTaxableAmtList; TX-IES-CG and TX-RE-CG
        /// appear only in that list.
        /// </summary>
        private List<String> myGovtCapitalGoodsTaxableAmtList = new List<String>(new string[] { "TX-CG", "IM-CG" });

        private List<String> myCapitalGoodsTaxableAmtList = new List<String>(new string[] { "TX-CG", "TX-IES-CG", "TX-RE-CG", "IM-CG" });

        /// <summary>
        /// isAmendment picks the window title and header; the entity supplies the settings, the
        /// dataset, the period dates and the version texts the form shows.
        /// </summary>
        public FormGSTProcessor(GSTProcessorEntity entity, Boolean isAmendment)
        {
            InitializeComponent();

            // Runs after the designer has built the controls, since it works on the form as
            // InitializeComponent left it.
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // A 60-pixel header row with word wrap lets long captions in the three partial
            // exemption grids break over several lines instead of being cut off.
            gvPartialExemptionPeriod.ColumnPanelRowHeight = 60;
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in gvPartialExemptionPeriod.Columns)
            {
                col.AppearanceHeader.Options.UseTextOptions = true;
                col.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            }
            gvPartialExemptionAnnual.ColumnPanelRowHeight = 60;
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in gvPartialExemptionAnnual.Columns)
            {
                col.AppearanceHeader.Options.UseTextOptions = true;
                col.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            }
            gvPartialExemptionDeminimis.ColumnPanelRowHeight = 60;
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in gvPartialExemptionDeminimis.Columns)
            {
                col.AppearanceHeader.Options.UseTextOptions = true;
                col.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            }

            // Fills the combo with the localized names of GSTAttachmentType and selects the first
            // one, so the enum must have at least one value.
            cbEditGSTAttachmentType.Properties.Items.Clear();
            cbEditGSTAttachmentType.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(GSTAttachmentType)));
            cbEditGSTAttachmentType.SelectedIndex = 0;

            this.Icon = CYDETOR.TelroNex.Application.Icon;

            myEntity = entity;
            myIsAmendment = isAmendment;
            // myDBSetting must be set here, before every later step that reads it: user lookup,
            // report, decimal settings, layouts and the TaxType query.
            myDBSetting = myEntity.Command.DBSetting;
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting);

            myDataSet = myEntity.TaxDataReportDataSet;
            myReport = new GSTProcessorReport(myEntity.Command, myDBSetting); 
            myDecimalSetting = DecimalSetting.GetOrCreate(myDBSetting);
            // Only New and View set a title; any other action leaves the designer's text. The
            // header panel text changes only for amendments.
            if (isAmendment)
            {
                if (myEntity.Action == CYDETOR.TelroNex.Invoicing.Action.New)
                {
                    this.Text = Localizer.GetString(FormGSTProcessorStringId.NewGSTAmendment);
                }
                else if (myEntity.Action == CYDETOR.TelroNex.Invoicing.Action.View)
                {
                    this.Text = Localizer.GetString(FormGSTProcessorStringId.ViewGSTAmendment);
                }
                panelHeader1.Header = Localizer.GetString(FormGSTProcessorStringId.GSTAmendment);
            }
            else
            {
                if (myEntity.Action == CYDETOR.TelroNex.Invoicing.Action.New)
                {
                    this.Text = Localizer.GetString(FormGSTProcessorStringId.NewGSTReturn);
                }
                else if (myEntity.Action == CYDETOR.TelroNex.Invoicing.Action.View)
                {
                    this.Text = Localizer.GetString(FormGSTProcessorStringId.ViewGSTReturn);
                }
            }

            LoadReportOptionFromDisk();
            // The entity's period is written to the date editors after the saved report options
            // are loaded.
            dateEditFrom.Time = entity.FromDate;
            dateEditTo.Time = entity.ToDate;

            txtedtProductVersion.Text = entity.ProductVersion;
            txtedtGAFVersion.Text = entity.GAFVersion;
            myGSTVersion = entity.GSTVersion;

            // Runs before InitializeFormControl and before a layout object is attached to
            // gvCapitalGoodsAdj.
            AddCapitalGoodsAdjGridColumn();

            // Formats are set by field name before any grid gets its data.
            InitializeFormControl();

            // Each grid gets a layout object keyed by the settings and the form Name; none is kept
            // in a variable.
            new CustomizeGridLayout(myDBSetting, Name, gvBadDebtRecovery);
            new CustomizeGridLayout(myDBSetting, Name, gvTaxSummary);
            new CustomizeGridLayout(myDBSetting, Name, gvGAFPurchases);
            new CustomizeGridLayout(myDBSetting, Name, gvGAFSupplies);
            new CustomizeGridLayout(myDBSetting, Name, gvGAFLedger);
            new CustomizeGridLayout(myDBSetting, Name, gvCNDNList);
            new CustomizeGridLayout(myDBSetting, Name, gvBadDebtRelief);
            new CustomizeGridLayout(myDBSetting, Name, gvDOMaster);
            new CustomizeGridLayout(myDBSetting, Name, gvDODetail);
            new CustomizeGridLayout(myDBSetting, Name, gvReverseDOMaster);
            new CustomizeGridLayout(myDBSetting, Name, gvReverseDODetail);
            new CustomizeGridLayout(myDBSetting, Name, gvPayment);
            new CustomizeGridLayout(myDBSetting, Name, gvReversePaymentMaster);
            new CustomizeGridLayout(myDBSetting, Name, gvReversePaymentDetail);
            new CustomizeGridLayout(myDBSetting, Name, gvGainLoss);
            new CustomizeGridLayout(myDBSetting, Name, gvPartialExemptionPeriod);
            new CustomizeGridLayout(myDBSetting, Name, gvPartialExemptionAnnual);
            new CustomizeGridLayout(myDBSetting, Name, gvPartialExemptionDeminimis);
            new CustomizeGridLayout(myDBSetting, Name, gvCapitalGoodsAdj);
            new CustomizeGridLayout(myDBSetting, Name, gvCapitalGoodsAdjDtl);

            // Company columns go onto a copy of CNDNList, so the table in myDataSet keeps its own
            // columns. The grid shows the copy, and changes made in it do not reach the dataset.
            DataTable cndnListDataTable = myDataSet.Tables["CNDNList"].Copy();
            myEntity.Command.AddCompanyInfoCol(cndnListDataTable);
            
            // ForceInitialize after each DataSource makes the grid build its view at once rather
            // than later.
            gctrTaxSummary.DataSource = myDataSet.Tables["TaxSummary"];
            gctrTaxSummary.ForceInitialize();
            
            gctrGAFPurchases.DataSource = myDataSet.Tables["PurchaseLines"];
            gctrGAFPurchases.ForceInitialize();

            gctrGAFSupplies.DataSource = myDataSet.Tables["SupplierLines"];
            gctrGAFSupplies.ForceInitialize();

            gctrGAFLedger.DataSource = myDataSet.Tables["GL"];
            gctrGAFLedger.ForceInitialize();

            gctrCNDNList.DataSource = cndnListDataTable;
            gctrCNDNList.ForceInitialize();

            gctrBadDebtRelief.DataSource = myDataSet.Tables["BadDebtRelief"];
            gctrBadDebtRelief.ForceInitialize();

            gctrBadDebtRecovery.DataSource = myDataSet.Tables["BadDebtRecovery"];
            gctrBadDebtRecovery.ForceInitialize();

            // From here on each optional table is bound when the dataset has it; otherwise its tab
            // page is hidden.
            if (myDataSet.Tables.Contains("GSTDOMaster"))
            {
                gctrDOMaster.DataSource = myDataSet.Tables["GSTDOMaster"];
                gctrDOMaster.ForceInitialize();
            }
            else
            {
                tabPageGSTDO.PageVisible = false;
            }
            
            if (myDataSet.Tables.Contains("ReverseGSTDOMaster"))
            {
                gctrReverseDOMaster.DataSource = myDataSet.Tables["ReverseGSTDOMaster"];
                gctrReverseDOMaster.ForceInitialize();
            }
            else
            {
                tabPageGSTReverseDO.PageVisible = false;
            }

            if (myDataSet.Tables.Contains("GSTPayment"))
            {
                gctrPayment.DataSource = myDataSet.Tables["GSTPayment"];
                gctrPayment.ForceInitialize();
            }
            else
            {
                tabPageGSTPayment.PageVisible = false;
            }

            if (myDataSet.Tables.Contains("ReverseGSTPaymentMaster"))
            {
                gctrReversePaymentMaster.DataSource = myDataSet.Tables["ReverseGSTPaymentMaster"];
                gctrReversePaymentMaster.ForceInitialize();
            }
            else
            {
                tabPageGSTReversePayment.PageVisible = false;
            }

            if (myDataSet.Tables.Contains("GSTRealizedGainLoss"))
            {
                gctrGainLoss.DataSource = myDataSet.Tables["GSTRealizedGainLoss"];
                gctrGainLoss.ForceInitialize();
            }
            else
            {
                tabPageGSTRealizedGainLoss.PageVisible = false;
            }

            if (myDataSet.Tables.Contains("GSTPartialExemptionPeriod")) 
            {
                gctrPartialExemptionPeriod.DataSource = myDataSet.Tables["GSTPartialExemptionPeriod"];
                gctrPartialExemptionPeriod.ForceInitialize();

                // Each Submitted row overwrites the three journal keys, so the last Submitted row
                // in table order wins. With no Submitted row, the keys keep whatever value they
                // had before.
                foreach (DataRow dr in myDataSet.Tables["GSTPartialExemptionPeriod"].Rows)
                {
                    if (dr["Status"].ToString() == PartialExemptionStatus.Submitted.ToString())
                    {
                        myJEPeriodDocKey = DbConvert.ToInt64(dr["JEPeriodDocKey"]);
                        myJEPeriodAdjDocKey = DbConvert.ToInt64(dr["JEPeriodAdjDocKey"]);
                        myJEAnnualAdjDocKey = DbConvert.ToInt64(dr["JEAnnualAdjDocKey"]);
                    }
                }
            }
            else
            {
                tabPageGSTPartialExemptionPeriodic.PageVisible = false;
            }

            if (myDataSet.Tables.Contains("GSTPartialExemptionAnnual"))
            {
                gctrPartialExemptionAnnual.DataSource = myDataSet.Tables["GSTPartialExemptionAnnual"];
                gctrPartialExemptionAnnual.ForceInitialize();
            }
            else
            {
                tabPageGSTPartialExemptionAnnualAdj.PageVisible = false;
            }

            if (myDataSet.Tables.Contains("GSTPartialExemptionDeminimis"))
            {
                gctrPartialExemptionDeminimis.DataSource = myDataSet.Tables["GSTPartialExemptionDeminimis"];
                gctrPartialExemptionDeminimis.ForceInitialize();

                // Uses the JEPeriodDocKey column of the de minimis table; as above, the last
                // Submitted row wins.
                foreach (DataRow dr in myDataSet.Tables["GSTPartialExemptionDeminimis"].Rows)
                {
                    if (dr["Status"].ToString() == PartialExemptionStatus.Submitted.ToString())
                    {
                        myJEDeminimisDocKey = DbConvert.ToInt64(dr["JEPeriodDocKey"]);
                    }
                }
            }
            else
            {
                tabPageGSTPartialExemptionDeminimis.PageVisible = false;
            }

            // The parent partial exemption tab is hidden only when all three of its tables are
            // missing; one table is enough to keep it.
            if (!myDataSet.Tables.Contains("GSTPartialExemptionPeriod") && !myDataSet.Tables.Contains("GSTPartialExemptionAnnual") && !myDataSet.Tables.Contains("GSTPartialExemptionDeminimis"))
            {
                tabPageGSTPartialExemption.PageVisible = false;
            }

            // Shows the capital goods adjustment tab only when the dataset holds that master
            // table.
            if (myDataSet.Tables.Contains("GSTCapitalGoodsAdjustmentMaster"))
            {
                gctrCapitalGoodsAdj.DataSource = myDataSet.Tables["GSTCapitalGoodsAdjustmentMaster"];
                gctrCapitalGoodsAdj.ForceInitialize();
            }
            else
            {
                tabPageGSTCapitalGoodsAdj.PageVisible = false;
            }

            DataTable companyInfoTable = myDataSet.Tables["CompanyInfo"];

            // Only the first CompanyInfo row is read; with no rows myGSTRate keeps its existing
            // value.
            if (companyInfoTable.Rows.Count > 0)
            {
                myGSTRate = DbConvert.ToDecimal(companyInfoTable.Rows[0]["GSTRate"]);
            }

            myGSTRateDisplay = myGSTRate.ToString("0.##");

            // The button appears only for a submitted return with a positive CBKey; a key of 0 or
            // below hides it.
            sbtnViewSubmittedPaymentVoucher.Visible = entity.Submitted && (entity.CBKey > 0);

            // Any exception from the registry read is swallowed, which leaves the code empty so
            // the local currency fallback below applies.
            try
            {
                DBRegistry dr = DBRegistry.Create(myDBSetting);
                taxBaseCurrencyCode = dr.GetString(new TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            }
            catch { }

            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode;
            }

            // Must run after the currency code is resolved above, since the caption depends on it.
            InitHomeCurrencyControl();

            // Reads the TaxType table and extends the code lists held in fields.
            RebuildDrillDownTaxList();

            // A single helper instance is attached to each listed view.
            myMouseDownHelper = new CYDETOR.XtraUtils.MouseDownHelper();
            myMouseDownHelper.Init(gvTaxSummary);
            myMouseDownHelper.Init(gvGAFPurchases);
            myMouseDownHelper.Init(gvGAFSupplies);
            myMouseDownHelper.Init(gvGAFLedger);
            myMouseDownHelper.Init(gvCNDNList);
            myMouseDownHelper.Init(gvBadDebtRelief);
            myMouseDownHelper.Init(gvBadDebtRecovery);
            myMouseDownHelper.Init(gvDOMaster);
            myMouseDownHelper.Init(gvReverseDOMaster);
            myMouseDownHelper.Init(gvPayment);
            myMouseDownHelper.Init(gvReversePaymentMaster);
            myMouseDownHelper.Init(gvReversePaymentDetail);
            myMouseDownHelper.Init(gvGainLoss);
            myMouseDownHelper.Init(gvPartialExemptionPeriod);
            myMouseDownHelper.Init(gvPartialExemptionAnnual);
            myMouseDownHelper.Init(gvPartialExemptionDeminimis);
            myMouseDownHelper.Init(gvCapitalGoodsAdj);
            myMouseDownHelper.Init(gvCapitalGoodsAdjDtl);

            // On these two views a right-click also selects the row under the mouse.
            GridViewUtils.EnableRightMouseDownAsRowSelect(gvReversePaymentMaster);
            GridViewUtils.EnableRightMouseDownAsRowSelect(gvReversePaymentDetail);

            // Records that the user opened this window, using a localized message that carries the
            // login user ID.
            ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(FormGSTProcessorStringId.OpenedGSTProcessorWindow, myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// Maps each local tax type to a list by its IRASTaxCode, compared without regard to case,
        /// and adds the TaxType name if it is not already there, so running it twice adds nothing
        /// new. Codes outside these branches, such as TX or IM, are skipped. For example, a tax
        /// type named XYZ with IRASTaxCode "ies" is added to myETaxableAmtList and
        /// myR4TaxableAmtList.
        /// </summary>
        private void RebuildDrillDownTaxList()
        {
            // Only rows whose IRASTaxCode is neither NULL nor empty come back, so every row
            // reaches the comparisons below with a code.
            foreach (DataRow dr in myDBSetting.GetDataTable("Select * From TaxType Where ISNULL(IRASTaxCode, '') != ''", false).Rows)
            {
                string taxCode = dr["TaxType"].ToString();
                string IRASTaxCode = dr["IRASTaxCode"].ToString();

                // The ten codes are SR, SR-MS, ZRL, ZRE, DS, RS, GS, ZDA, OS-TXM and NTX; a match
                // adds the tax type name to myTTaxableAmtList.
                if (string.Compare(IRASTaxCode, "SR", true) == 0 || string.Compare(IRASTaxCode, "SR-MS", true) == 0 || string.Compare(IRASTaxCode, "ZRL", true) == 0 || string.Compare(IRASTaxCode, "ZRE", true) == 0 ||
                    string.Compare(IRASTaxCode, "DS", true) == 0 || string.Compare(IRASTaxCode, "RS", true) == 0 || string.Compare(IRASTaxCode, "GS", true) == 0 || string.Compare(IRASTaxCode, "ZDA", true) == 0 ||
                    string.Compare(IRASTaxCode, "OS-TXM", true) == 0 || string.Compare(IRASTaxCode, "NTX", true) == 0)
                {
                    if (!myTTaxableAmtList.Contains(taxCode))
                    {
                        myTTaxableAmtList.Add(taxCode);
                    }
                }
                else if (string.Compare(IRASTaxCode, "ES", true) == 0 || string.Compare(IRASTaxCode, "IES", true) == 0)
                {
                    if (!myETaxableAmtList.Contains(taxCode))
                    {
                        myETaxableAmtList.Add(taxCode);
                    }

                    // IES types go into both the exempt list and the R4 list; ES types go only
                    // into the exempt list.
                    if (string.Compare(IRASTaxCode, "IES", true) == 0 && !myR4TaxableAmtList.Contains(taxCode))
                    {
                        myR4TaxableAmtList.Add(taxCode);
                    }
                }
                else if (string.Compare(IRASTaxCode, "TX-RE", true) == 0)
                {
                    if (!myRETaxAmtList.Contains(taxCode))
                    {
                        myRETaxAmtList.Add(taxCode);
                    }
                }
                else if (string.Compare(IRASTaxCode, "TX-ES", true) == 0)
                {
                    if (!myESTaxAmtList.Contains(taxCode))
                    {
                        myESTaxAmtList.Add(taxCode);
                    }
                }
            }
        }

        /// <summary>
        /// Changes the tax code column caption only when the tax base currency is MYR; ToUpper lets
        /// "myr" match too. Any other currency keeps the designer caption.
        /// </summary>
        private void InitHomeCurrencyControl()
        {
            if (taxBaseCurrencyCode.ToUpper().Equals("MYR"))
            {
                colIRASTaxCode.Caption = Localizer.GetString(FormGSTProcessorStringId.GSTTaxCode);
            }
        }

        /// <summary>
        /// Registers a format kind for each field name, then InitControls applies those formats
        /// across the form. After that it rebuilds the group summaries of the CNDN and ledger
        /// grids.
        /// </summary>
        private void InitializeFormControl()
        {
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting, false);

            formControlUtil.AddField("TaxPeriodPaid", "Date");            
            formControlUtil.AddField("TaxPeriodClaim", "Date");            
            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("IVDocDate", "Date");
            
            formControlUtil.AddField("LocalTotalTax", "Currency");
            formControlUtil.AddField("LocalTotalTaxableAmt", "Currency");
            formControlUtil.AddField("PrevLocalTotalTax", "Currency");
            formControlUtil.AddField("PrevLocalTotalTaxableAmt", "Currency");

            formControlUtil.AddField("Tax", "Currency");
            formControlUtil.AddField("LocalTax", "Currency");
            formControlUtil.AddField("NetTotal", "Currency");
            formControlUtil.AddField("LocalNetTotal", "Currency");

            formControlUtil.AddField("IVTax", "Currency");
            formControlUtil.AddField("IVLocalTax", "Currency");
            formControlUtil.AddField("IVNetTotal", "Currency");
            formControlUtil.AddField("IVLocalNetTotal", "Currency");            
            formControlUtil.AddField("PaymentAmt", "Currency");
            formControlUtil.AddField("LocalPaymentAmt", "Currency");
            formControlUtil.AddField("Outstanding", "Currency");
            formControlUtil.AddField("LocalOutstanding", "Currency");
            formControlUtil.AddField("TaxClaim", "Currency");
            formControlUtil.AddField("LocalTaxClaim", "Currency");
            formControlUtil.AddField("CurrencyRate", "CurrencyRate");

            formControlUtil.AddField("TaxableAmt", "Currency");

            formControlUtil.AddField("UnappliedAmt", "Currency");
            formControlUtil.AddField("RCHQAmt", "Currency");
            formControlUtil.AddField("KnockOffAmt", "Currency");
            formControlUtil.AddField("RefundAmt", "Currency");
            formControlUtil.AddField("RefundRCHQAmt", "Currency");

            formControlUtil.AddField("TransferedAmt", "Currency");

            formControlUtil.AddField("PaymentRecovered", "Currency");
            formControlUtil.AddField("LocalPaymentRecovered", "Currency");
            formControlUtil.AddField("TaxRecovered", "Currency");
            formControlUtil.AddField("LocalTaxRecovered", "Currency");

            formControlUtil.AddField("OrgDR", "Currency");
            formControlUtil.AddField("OrgCR", "Currency");
            formControlUtil.AddField("DR", "Currency");
            formControlUtil.AddField("CR", "Currency");
            formControlUtil.AddField("HomeDR", "Currency");
            formControlUtil.AddField("HomeCR", "Currency");
            formControlUtil.AddField("ToHomeRate", "CurrencyRate");

            formControlUtil.AddField("TransDate", "Date");
            formControlUtil.AddField("FromDate", "Date");
            formControlUtil.AddField("ToDate", "Date");
            formControlUtil.AddField("IncurredDate", "Date");
            formControlUtil.AddField("DisposalDate", "Date");

            formControlUtil.AddField("TTaxableAmt", "Currency");
            formControlUtil.AddField("ETaxableAmt", "Currency");
            formControlUtil.AddField("O1TaxableAmt", "Currency");
            formControlUtil.AddField("O2TaxableAmt", "Currency");
            formControlUtil.AddField("R4TaxableAmt", "Currency");

            formControlUtil.AddField("ESTax", "Currency");
            formControlUtil.AddField("RETax", "Currency");

            formControlUtil.AddField("ESTaxClaim", "Currency");
            formControlUtil.AddField("RETaxClaim", "Currency");

            formControlUtil.AddField("ESTaxClaimPeriodAdj", "Currency");
            formControlUtil.AddField("RETaxClaimPeriodAdj", "Currency");

            formControlUtil.AddField("TotalCGAAmount", "Currency");
            
            formControlUtil.AddField("IRRate", "Percent");
            formControlUtil.AddField("Interval", "Integer");
            formControlUtil.AddField("InvoiceDate", "Date");            
            formControlUtil.AddField("CreatedTimeStamp", "Date");

            formControlUtil.AddField("PurchaseValueMYR", "Currency");
            formControlUtil.AddField("PurchaseValue", "Currency");

            formControlUtil.AddField("SupplyValueMYR", "Currency");
            formControlUtil.AddField("SupplyValue", "Currency");

            formControlUtil.AddField("GSTValueMYR", "Currency");
            formControlUtil.AddField("GSTValue", "Currency");

            formControlUtil.AddField("HomeBalance", "Currency");
            formControlUtil.AddField("HomeBalance2", "Currency");

            formControlUtil.AddField("TaxRate", "Percent");

            // A field registered twice would depend on how FormControlUtil handles duplicates;
            // each name here appears once.
            formControlUtil.AddField("Line", "Integer");

            formControlUtil.InitControls(this);

            // Clearing first drops any summaries set at design time, so the ones below are not
            // added twice.
            gvCNDNList.GroupSummary.Clear();
            
            // Every sum uses the currency format from DecimalSetting.GetCurrencyFormatString(0).
            gvCNDNList.GroupSummary.Add(SummaryItemType.Sum, "NetTotal", colNetTotal, myDecimalSetting.GetCurrencyFormatString(0));
            gvCNDNList.GroupSummary.Add(SummaryItemType.Sum, "LocalNetTotal", colLocalNetTotal, myDecimalSetting.GetCurrencyFormatString(0));
            gvCNDNList.GroupSummary.Add(SummaryItemType.Sum, "Tax", colTax, myDecimalSetting.GetCurrencyFormatString(0));

            gvCNDNList.GroupSummary.Add(SummaryItemType.Sum, "IVNetTotal", colIVNetTotal, myDecimalSetting.GetCurrencyFormatString(0));
            gvCNDNList.GroupSummary.Add(SummaryItemType.Sum, "IVLocalNetTotal", colIVLocalNetTotal, myDecimalSetting.GetCurrencyFormatString(0));
            gvCNDNList.GroupSummary.Add(SummaryItemType.Sum, "IVTax", colIVTax, myDecimalSetting.GetCurrencyFormatString(0));
            gvCNDNList.GroupSummary.Add(SummaryItemType.Sum, "IVLocalTax", colIVLocalTax, myDecimalSetting.GetCurrencyFormatString(0));

            gvGAFLedger.GroupSummary.Clear();

            // These three have no column, so they appear in the group row text with a localized
            // Debit, Credit or Balance label. The next three repeat the figures under their
            // columns in the group footer.
            gvGAFLedger.GroupSummary.Add(SummaryItemType.Sum, "HomeDR", null, Localizer.GetString(GridGroupSummaryItemStringId.Debit, myDecimalSetting.GetCurrencyFormatString(0)));
            gvGAFLedger.GroupSummary.Add(SummaryItemType.Sum, "HomeCR", null, Localizer.GetString(GridGroupSummaryItemStringId.Credit, myDecimalSetting.GetCurrencyFormatString(0)));
            // The Custom type means the grid does not total HomeBalance itself; the
            // CustomSummaryCalculate handler wired below supplies the value.
            gvGAFLedger.GroupSummary.Add(SummaryItemType.Custom, "HomeBalance", null, Localizer.GetString(GridGroupSummaryItemStringId.Balance, myDecimalSetting.GetCurrencyFormatString(0)));

            gvGAFLedger.GroupSummary.Add(SummaryItemType.Sum, "HomeDR", colLHomeDR, myDecimalSetting.GetCurrencyFormatString(0));
            gvGAFLedger.GroupSummary.Add(SummaryItemType.Sum, "HomeCR", colLHomeCR, myDecimalSetting.GetCurrencyFormatString(0));
            gvGAFLedger.GroupSummary.Add(SummaryItemType.Custom, "HomeBalance", colLHomeBalance, myDecimalSetting.GetCurrencyFormatString(0));
            // Handlers are wired after the summaries exist, so the custom balance is filled in
            // from the first time the grid groups.
            gvGAFLedger.CustomSummaryCalculate += new CustomSummaryEventHandler(gvGAFLedger_CustomSummaryCalculate);
            gvGAFLedger.CustomDrawRowFooterCell += new FooterCellCustomDrawEventHandler(gvGAFLedger_CustomDrawRowFooterCell);
        }

        /// <summary>
        /// Custom drawing applies only to the balance footer cell; every other footer cell is left
        /// for the grid to draw.
        /// </summary>
        void gvGAFLedger_CustomDrawRowFooterCell(object sender, FooterCellCustomDrawEventArgs e)
        {
            // show the balance footer in dark green
            if (e.Column == colLHomeBalance)
            {
                e.Appearance.BackColor = System.Drawing.Color.DarkGreen;
                e.Appearance.ForeColor = System.Drawing.Color.White;
                // Draws the colored background first, then the default cell content on top of it.
                e.Appearance.DrawBackground(e.Cache, e.Bounds);
                e.Painter.DrawObject(e.Info);
                // Setting Handled stops the grid from drawing over the custom look with its
                // default footer.
                e.Handled = true;
            }
        }
    }
}
