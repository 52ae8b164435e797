/*
 * Loads an exported accounting data file into the import form and lays out its contents for
 * review. The constructors set the database setting and creator kind, restore saved import
 * options, build the empty summary table and register help and activity logging. The Load button
 * parses the chosen file through XMLConverter into a list of per-document-type outputs, fills the
 * header boxes from the converter and hands the list to XmlDocumentInfo. XmlDocumentInfo adds
 * summary rows through GetSummary and sends each output's DataSet to a Load method that binds one
 * grid tab. The output list and summary table are form fields that each new file replaces or
 * refills.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.ImportExport.Xml;
using CYDETOR.Application;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ImportExport.ImportData
{
    public partial class XtraFormImport : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Parsed result of the most recent file, with one entry per document type. sBtnLoad_Click
        /// replaces the whole list whenever XmlParser returns. If the parse throws, the list from
        /// the previous file stays in place.
        /// </summary>
        private List<XmlDocumentOutput> myXmlDocumentOutput = new List<XmlDocumentOutput>();
        /// <summary>
        /// Per-document-type counts and totals shown in gCtlSummary. BuildConstrutor adds its five
        /// columns once. Rows are cleared and rebuilt on every load. Adding the same column names
        /// again would make Columns.Add throw, because DataTable column names must be unique.
        /// </summary>
        private DataTable myDtblSummary = new DataTable();
        

        /// <summary>
        /// Defaults the creator to XmlCreator.TelroNex, so a caller that passes only a setting gets
        /// the .acx file filter, the master data help topic and the matching activity log entry.
        /// </summary>
        public XtraFormImport(DBSetting dbSetting) : this(dbSetting, XmlCreator.TelroNex)
        {
        }

        /// <summary>
        /// Help topic and activity logging are set only for the TelroNex and ThirdParty creators; a
        /// form opened with any other creator value gets neither.
        /// </summary>
        public XtraFormImport(DBSetting dbSetting, XmlCreator xmlCreator)
        {
            // Creates the designer controls; everything below that touches tab pages or grids
            // depends on this having run first.
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);                        
            myDBSetting = dbSetting;
            myXmlCreator = xmlCreator;
            // Must come after InitializeComponent and after myDBSetting is assigned, because it
            // toggles a tab page and passes the setting to POSHelper. Moving it earlier would act
            // on controls or a setting that do not exist yet.
            BuildConstrutor();
            this.myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
            System.Windows.Forms.HelpProvider theHelpProvider = new System.Windows.Forms.HelpProvider();
            // The creator value decides which help page the form points to and which activity
            // message records the opening.
            if (myXmlCreator == XmlCreator.TelroNex)
            {
                CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(theHelpProvider, this, "Export_Master_Data.htm#file010");
                // Logs the form opening with the login user of this database setting. The
                // ThirdParty branch uses a separate message id, so the two entry points can be
                // told apart in the activity stream.
                Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ImportExportStringId.OpenedImportACAccountingData, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), "");
            }
            else if(myXmlCreator == XmlCreator.ThirdParty)
            {
                CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(theHelpProvider, this, "Import_Third_Party_XML.htm");
                Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ImportExportStringId.OpenedImportACAccountingDataByThirdParty, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), "");
            }
        }

        /// <summary>
        /// Prepares per-form state: import options restored from the user setting file (or
        /// defaults), the summary table schema, and POS tab visibility.
        /// </summary>
        private void BuildConstrutor()
        {
            // The stored object is cast to ImportCriteria. When the load returns null, fresh
            // defaults are created just below.
            myImportCriteria = (ImportCriteria)PersistenceUtil.LoadUserSetting("ImportACAccountingOption.setting");
            if (myImportCriteria == null)
            {
                this.myImportCriteria = new ImportCriteria();
            }
            // Whether restored or new, the criteria leaves this method with a non-null process
            // directory, taken from the system temp folder when none was saved.
            if (myImportCriteria.ProcessDirectory == null)
            {
                myImportCriteria.ProcessDirectory = System.IO.Path.GetTempPath();
            }
            // Forced off on every open regardless of the saved value, so a bypass of tax
            // transaction severity never carries over from an earlier session.
            this.myImportCriteria.AllowByPassTaxTransSeverity = false;
            // DocType has no type argument, so it is a string column; the counts are int and the
            // totals decimal, matching what GetSummary writes. GetSummary writes
            // "UnCancelledDocCount" and "UnCancelledDocTotal". DataRow lookup by name falls back
            // to a case-insensitive match when no exact match exists, so those values land in
            // these columns.
            this.myDtblSummary.Columns.Add(new DataColumn("DocType"));
            this.myDtblSummary.Columns.Add(new DataColumn("CancelledDocCount",typeof(int)));
            this.myDtblSummary.Columns.Add(new DataColumn("UncancelledDocCount",typeof(int)));
            this.myDtblSummary.Columns.Add(new DataColumn("CancelledDocTotal",typeof(decimal)));
            this.myDtblSummary.Columns.Add(new DataColumn("UncancelledDocTotal", typeof(decimal)));

            // Stored in a field and also drives the POS tab: when this database has no POS tables,
            // the tab page is hidden.
            this.myIsPosTableInstalled = POSHelper.IsPOSTableInstalled(myDBSetting);
            this.xtraTabPgPos.PageVisible = this.myIsPosTableInstalled;
        }

        /// <summary>
        /// Lets the user pick a file, parses it and rebuilds the header, summary and document
        /// grids; cancelling the dialog does nothing. IOException, XmlException and AppException
        /// are shown as messages and leave the form as far as it got. Any other exception
        /// propagates to the caller.
        /// </summary>
        private void sBtnLoad_Click(object sender, EventArgs e)
        {

            using (System.Windows.Forms.OpenFileDialog theOpenFileDialog = new System.Windows.Forms.OpenFileDialog())
            {
                // The TelroNex creator accepts only .acx files.
                if (this.myXmlCreator == XmlCreator.TelroNex)
                {
                    theOpenFileDialog.Filter = " TelroNex Compressed Xml (*.acx)|*.acx";
                }
                else
                {
                    // Every non-TelroNex creator gets an .xml filter plus All Files, so a file
                    // with any extension can be chosen.
                    theOpenFileDialog.Filter = " TelroNex Compressed Xml (*.xml)|*.xml| All Files (*.*)|*.*";
                }
                // Everything below runs only when the user confirms a file; the using block
                // disposes the dialog either way.
                if (theOpenFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The name is written before parsing, so it stays in the box even when parsing
                    // fails below. The parser then reads the path back from this text box.
                    this.txtedtFilename.Text = theOpenFileDialog.FileName;

                    // Remembered so the finally block can put back whatever cursor was showing,
                    // whether parsing succeeds or throws.
                    System.Windows.Forms.Cursor oldCursor = System.Windows.Forms.Cursor.Current;
                    try
                    {
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                        // A new converter for each load, so the header properties read below come
                        // from this file's parse only.
                        myXmlConverter = new CYDETOR.TelroNex.ImportExport.Xml.XMLConverter(myDBSetting);
                        // myXmlCreator is passed by reference, so the parser can change the form's
                        // creator value while reading the file. The returned list replaces the
                        // previous file's output.
                        myXmlDocumentOutput = myXmlConverter.XmlParser(this.txtedtFilename.Text,"TelroNex",ref this.myXmlCreator);
                        // Old summary rows are removed before XmlDocumentInfo adds the new ones,
                        // so the summary never mixes two files. ClearDataGrid also runs before any
                        // new data is bound.
                        this.myDtblSummary.Clear();
                        ClearDataGrid();
                        //for header information
                        this.txtedtProduct.Text = myXmlConverter.ProductName;
                        this.txtedtVersion.Text = myXmlConverter.ProductVersion;
                        this.txtedtCompletedVersion.Text = myXmlConverter.CompletedVersion;
                        this.txtedtCompany.Text = myXmlConverter.AccBookCompany;
                        this.txtedtRemark.Text = myXmlConverter.AccBookRemark;
                        // The converter's DateTime.MinValue is treated as no date. In that case
                        // the box is left as it is instead of showing the minimum date.
                        if (!myXmlConverter.FiscalYearStartDate.Equals(DateTime.MinValue))
                        {
                            this.txtedtFiscalYearStartDate.Text = CYDETOR.Data.Convert.ToDateTime(myXmlConverter.FiscalYearStartDate).ToString();
                        }
                        if (!myXmlConverter.ActualDataStartDate.Equals(DateTime.MinValue))
                        {
                            this.txtedtActualDataStartDate.Text = CYDETOR.Data.Convert.ToDateTime(myXmlConverter.ActualDataStartDate).ToString();
                        }
                        this.txtedtCreatedBy.Text = myXmlConverter.XmlCreatedBy;
                        // Unlike the two dates above, the created date is converted and shown
                        // without a MinValue check.
                        this.txtedtCreatedDateTime.Text = CYDETOR.Data.Convert.ToDateTime(myXmlConverter.XmlCreatedDateTime).ToString();
                        this.txtedtCreatedApplication.Text = myXmlConverter.CreatedApplication;
                        //for each doctype
                        XmlDocumentInfo(myXmlDocumentOutput);

                        //format detailgrid
                        this.FormatGridColumn();

                        // Bound after XmlDocumentInfo has filled the table through GetSummary. The
                        // grid is hidden when no output qualified for a row, for example when no
                        // master table had both an ImportAction column and a Cancelled or
                        // BOMOptionalCode column.
                        this.gCtlSummary.DataSource = myDtblSummary;
                        if (this.myDtblSummary.Rows.Count == 0)
                        {
                            this.gCtlSummary.Visible = false;
                        }
                        else
                        {
                            this.gCtlSummary.Visible = true;
                        }

                    }
                    catch (IOException exp)
                    {
                        // I/O failures while reading the file show their own exception message.
                        AppMessage.ShowErrorMessage(exp.Message);
                    }
                    catch (XmlException exp)
                    {
                        //for invalid file type
                        if (exp.Message.Contains("Data at the root level is invalid"))
                        {
                            // A file that is not XML at all fails at the root element. That case
                            // is recognised only by this text in the exception message and
                            // reported as an invalid file type.
                            AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_InvalidFileType));
                        }
                        else
                        {
                            // Any other XML parse error shows the parser's own message unchanged.
                            AppMessage.ShowErrorMessage(exp.Message);
                        }
                    }                    
                    catch (AppException exp)
                    {
                        AppMessage.ShowErrorMessage(exp.Message);
                    }
                    finally
                    {
                        // Runs in finally, so the wait cursor is cleared after success, after the
                        // caught exceptions and also when an uncaught exception leaves the method.
                        System.Windows.Forms.Cursor.Current = oldCursor;
                    }
                }
            }

        }

        /// <summary>
        /// Re-binds only eleven sales and purchase document types, and only for outputs whose
        /// DataSet has tables including a master table. Every other type is skipped. Unlike
        /// XmlDocumentInfo, it adds no summary rows.
        /// </summary>
        private void XmlDocumentRefresh(List<XmlDocumentOutput> xmlDocOutputList)
        {
            DataSet ds = new DataSet();
            foreach (XmlDocumentOutput xmlDoc in xmlDocOutputList)
            {
                // Both checks must pass: a DataSet with no tables or without a table named master
                // is not dispatched.
                if (xmlDoc.DsResult.Tables.Count != 0 && xmlDoc.DsResult.Tables.Contains("master"))
                {
                    // Document type names are matched exactly and case-sensitively; a name not
                    // listed falls through with no effect.
                    switch (xmlDoc.DocumentType)
                    {
                        case ("DeliveryOrder"):
                            //Delivery Order Trans
                            this.LoadDeliveryOrder(xmlDoc.DsResult);
                            break;
                        case ("SalesInvoice"):
                            //Invoice Trans                            
                            this.LoadSalesInvoice(xmlDoc.DsResult);
                            break;
                        case ("CashSale"):
                            //cash Sale Trans                            
                            this.LoadCashSale(xmlDoc.DsResult);
                            break;
                        case ("CreditNote"):
                            //Credit Note Trans
                            this.LoadCreditNote(xmlDoc.DsResult);
                            break;
                        case ("DebitNote"):
                            //Debit Note Trans
                            this.LoadDebitNote(xmlDoc.DsResult);
                            break;
                        case ("DeliveryReturn"):
                            //Delivery Return Trans                            
                            this.LoadDeliveryReturn(xmlDoc.DsResult);
                            break;
                        case ("GoodsReceivedNote"):
                            //Goods Received Trans                            
                            this.LoadGoodsReceived(xmlDoc.DsResult);
                            break;
                        case ("GoodsReturn"):
                            //Goods Return Trans                            
                            this.LoadGoodsReturn(xmlDoc.DsResult);
                            break;
                        case ("PurchaseInvoice"):
                            this.LoadPurchaseInvoice(xmlDoc.DsResult);
                            break;
                        case ("CashPurchase"):
                            //Cash Purchase Trans
                            this.LoadCashPurchase(xmlDoc.DsResult);
                            break;
                        case ("PurchaseReturn"):
                            //Purchase Return Trans                            
                            this.LoadPurchaseReturn(xmlDoc.DsResult);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Walks the parsed outputs in list order. Outputs whose DataSet has no tables are skipped.
        /// Those with a master table may get a summary row, and each remaining output is then
        /// dispatched by DocumentType to the method that binds its tab. Unlisted type names fall
        /// through silently, so a new document type needs both a case here and its own Load method.
        /// </summary>
        private void XmlDocumentInfo(List<XmlDocumentOutput> xmlDocOutputList)
        {
            foreach (XmlDocumentOutput xmlDoc in xmlDocOutputList)
            {
                // An output with an empty DataSet produces neither a summary row nor a grid tab.
                if (xmlDoc.DsResult.Tables.Count != 0)
                {
                    // Only a master table can be summarised; GetSummary then decides from that
                    // table's columns whether a row is actually added.
                    if (xmlDoc.DsResult.Tables.Contains("master"))
                    {
                        // Summary rows are added before the dispatch below, so they appear in the
                        // same order as the output list.
                        this.GetSummary(xmlDoc);
                    }
                    // The dispatch runs for every output with at least one table, whether or not a
                    // summary row was added above.
                    switch (xmlDoc.DocumentType)
                    {
                        case ("CashBook"):
                            //GL Cash Book                             
                            this.LoadGLCashBook(xmlDoc.DsResult);
                            break;
                        case ("JournalEntry"):
                            this.LoadGLJE(xmlDoc.DsResult);
                            break;
                        case ("ARInvoice"):
                            //AR Invoice Trans
                            this.LoadARInvoice(xmlDoc.DsResult);
                            break;
                        case ("ARPayment"):
                            //AR Payment Trans
                            this.LoadARPayment(xmlDoc.DsResult);
                            break;
                        case ("ARDN"):
                            //AR DN Trans
                            this.LoadARDN(xmlDoc.DsResult);
                            break;
                        case ("ARCN"):
                            //AR CN Trans
                            this.LoadARCN(xmlDoc.DsResult);
                            break;
                        case ("ARRefund"):
                            //AR Refund Trans
                            this.LoadARRefund(xmlDoc.DsResult);
                            break;
                        case ("ARDeposit"):
                            //AR Deposit Trans
                            this.LoadARDeposit(xmlDoc.DsResult);
                            break;
                        case ("ARAPContra"):
                            //AR AP Contra Trans
                            this.LoadARAPContra(xmlDoc.DsResult);
                            break;
                        case ("APInvoice"):
                            //AP Invoice Trans
                            this.LoadAPInvoice(xmlDoc.DsResult);
                            break;
                        case ("APPayment"):
                            //AP Payment Trans
                            this.LoadAPPayment(xmlDoc.DsResult);
                            break;
                        case ("APDN"):
                            //AP DN Trans
                            this.LoadAPDN(xmlDoc.DsResult);
                            break;
                        case ("APCN"):
                            //AP CN Trans
                            this.LoadAPCN(xmlDoc.DsResult);
                            break;
                        case ("APRefund"):
                            //AP Refund Trans
                            this.LoadAPRefund(xmlDoc.DsResult);
                            break;
                        case ("APDeposit"):
                            //AP Deposit Trans
                            this.LoadAPDeposit(xmlDoc.DsResult);
                            break;
                        case ("StockAdjustment"):
                            //Stock Adjustment
                            this.LoadStockAdjustment(xmlDoc.DsResult);
                            break;
                        case ("StockIssue"):
                            //Stock Issue
                            this.LoadStockIssue(xmlDoc.DsResult);
                            break;
                        case ("StockReceive"):
                            //Stock Receive
                            this.LoadStockReceive(xmlDoc.DsResult);
                            break;
                        case ("StockWriteOff"):
                            //Stock Write-off
                            this.LoadStockWriteOff(xmlDoc.DsResult);
                            break;
                        case ("StockUOMConversion"):
                            //Stock UOM Conversion
                            this.LoadStockUOMConversion(xmlDoc.DsResult);
                            break;
                        case ("StockUpdateCost"):
                            //Stock Update Cost
                            this.LoadStockUpdateCost(xmlDoc.DsResult);
                            break;
                        case ("StockTransfer"):
                            //Stock Transfer
                            this.LoadStockTransfer(xmlDoc.DsResult);
                            break;
                        case ("BOMOptional"):
                            //Stock BOM Optional
                            this.LoadStockBOMOptional(xmlDoc.DsResult);
                            break;
                        case ("StockAssemblyOrder"):
                            //Stock Assembly Order
                            this.LoadStockAssemblyOrder(xmlDoc.DsResult);
                            break;
                        case ("StockAssembly"):
                            //Stock Assembly
                            this.LoadStockAssembly(xmlDoc.DsResult);
                            break;
                        case ("SalesQuotation"):
                            //Sales Quotation
                            this.LoadSalesQuotation(xmlDoc.DsResult);
                            break;
                        case ("SalesOrder"):
                            //Sales Order
                            this.LoadSalesOrder(xmlDoc.DsResult);
                            break;
                        case ("DeliveryOrder"):
                            //Delivery Order Trans
                            this.LoadDeliveryOrder(xmlDoc.DsResult);
                            break;
                        case ("SalesInvoice"):
                            //Invoice Trans                            
                            this.LoadSalesInvoice(xmlDoc.DsResult);
                            break;
                        case ("CashSale"):
                            //cash Sale Trans
                            this.LoadCashSale(xmlDoc.DsResult);
                            break;
                        case ("CreditNote"):
                            //Credit Note Trans
                            this.LoadCreditNote(xmlDoc.DsResult);
                            break;
                        case ("DebitNote"):
                            //Debit Note Trans
                            this.LoadDebitNote(xmlDoc.DsResult);
                            break;
                        case ("CancelSalesOrder"):
                            //Cancel Sales Order Trans
                            this.LoadCancelSalesOrder(xmlDoc.DsResult);
                            break;
                        case ("DeliveryReturn"):
                            //Delivery Return Trans
                            this.LoadDeliveryReturn(xmlDoc.DsResult);
                            break;
                        case ("BonusPointRedemption"):
                            //Bonus Point Redemption Trans
                            this.LoadBonusPointRedemption(xmlDoc.DsResult);
                            break;
                        case ("Consignment"):
                            //Consignment Trans
                            this.LoadConsignment(xmlDoc.DsResult);
                            break;
                        case ("RequestQuotation"):
                            //Request Quotation
                            this.LoadRequestQuotation(xmlDoc.DsResult);
                            break;
                        case ("PurchaseOrder"):
                            //Purchase Order
                            this.LoadPurchaseOrder(xmlDoc.DsResult);
                            break;
                        case ("GoodsReceivedNote"):
                            //Goods Received Trans                            
                            this.LoadGoodsReceived(xmlDoc.DsResult);
                            break;
                        case ("GoodsReturn"):
                            //Goods Return Trans                            
                            this.LoadGoodsReturn(xmlDoc.DsResult);
                            break;
                        case ("PurchaseInvoice"):
                            this.LoadPurchaseInvoice(xmlDoc.DsResult);
                            break;
                        case ("CashPurchase"):
                            //Cash Purchase Trans
                            this.LoadCashPurchase(xmlDoc.DsResult);
                            break;
                        case ("PurchaseReturn"):
                            //Purchase Return Trans                            
                            this.LoadPurchaseReturn(xmlDoc.DsResult);
                            break;
                        case ("CancelPurchaseOrder"):
                            //Cancel Purchase Order Trans
                            this.LoadCancelPurchaseOrder(xmlDoc.DsResult);
                            break;
                        case ("SupplierConsignment"):
                            //Supplier Consignment Trans
                            this.LoadSupplierConsignment(xmlDoc.DsResult);
                            break;
                        case ("AccessRight"):
                            //User Access Right
                            this.LoadUserAccessRight(xmlDoc.DsResult);
                            break;
                        case ("GLMast"):
                            //Account
                            this.LoadAccount(xmlDoc.DsResult);
                            break;
                        case ("AssetLink"):
                            this.LoadAssetLink(xmlDoc.DsResult);
                            break;
                        case ("AccType"):
                            //Account Type
                            this.LoadAccType(xmlDoc.DsResult);
                            break;
                        case ("Area"):
                            //Area
                            this.LoadArea(xmlDoc.DsResult);
                            break;
                        case ("Member"):
                            //Member
                            this.LoadMember(xmlDoc.DsResult);
                            break;
                        case ("MemberType"):
                            //Member Type
                            this.LoadMemberType(xmlDoc.DsResult);
                            break;
                        case ("Race"):
                            //Race
                            this.LoadRace(xmlDoc.DsResult);
                            break;
                        case ("CNType"):
                            //CN Type
                            this.LoadCNType(xmlDoc.DsResult);
                            break;
                        case ("Creditor"):
                            //Creditor
                            this.LoadCreditor(xmlDoc.DsResult);
                            break;
                        case ("CreditorType"):
                            //Creditor Type
                            this.LoadCreditorType(xmlDoc.DsResult);
                            break;
                        case ("Currency"):
                            //Currency
                            this.LoadCurrency(xmlDoc.DsResult);
                            break;
                        case ("Debtor"):
                            //Debtor
                            this.LoadDebtor(xmlDoc.DsResult);
                            break;
                        case ("DebtorType"):
                            //Debtor Type
                            this.LoadDebtorType(xmlDoc.DsResult);
                            break;
                        case ("Dept"):
                            //Department
                            this.LoadDept(xmlDoc.DsResult);
                            break;
                        case ("DisplayTerm"):
                            //Display Term
                            this.LoadDisplayTerm(xmlDoc.DsResult);
                            break;
                        case ("DNType"):
                            //DN Type
                            this.LoadDNType(xmlDoc.DsResult);
                            break;
                        case ("DocNoFormat"):
                            //Document No Format
                            this.LoadDocNoFormat(xmlDoc.DsResult);
                            break;
                        case ("FontStyle"):
                            //Font Format
                            this.LoadFontStyle(xmlDoc.DsResult);
                            break;
                        case ("Footer"):
                            //Footer
                            this.LoadFooter(xmlDoc.DsResult);
                            break;
                        case ("Journal"):
                            //Journal Type
                            this.LoadJournalType(xmlDoc.DsResult);
                            break;
                        case ("Location"):
                            //Location
                            this.LoadLocation(xmlDoc.DsResult);
                            break;
                        case ("Package"):
                            //Package
                            this.LoadPackage(xmlDoc.DsResult);
                            break;
                        case ("PaymentMethod"):
                            //Payment Mode
                            this.LoadPaymentMethod(xmlDoc.DsResult);
                            break;
                        case ("PostingAccountGroup"):
                            //Posting Account Group
                            this.LoadPostingAccGroup(xmlDoc.DsResult);
                            break;
                        case ("PriceCategory"):
                            //Price Category
                            this.LoadPriceCategory(xmlDoc.DsResult);
                            break;
                        case ("Project"):
                            //Project
                            this.LoadProject(xmlDoc.DsResult);
                            break;
                        case ("PurchaseAgent"):
                            //Purchase Agent
                            this.LoadPurchaseAgent(xmlDoc.DsResult);
                            break;
                        case ("SalesAgent"):
                            //Sales Agent
                            this.LoadSalesAgent(xmlDoc.DsResult);
                            break;
                        case ("StockSet"):
                            //Stock Set
                            this.LoadStockSet(xmlDoc.DsResult);
                            break;
                        case ("ShippingMethod"):
                            //Shipping Method
                            this.LoadShippingMethod(xmlDoc.DsResult);
                            break;
                        case ("TaxType"):
                            //Tax Type
                            this.LoadTaxType(xmlDoc.DsResult);
                            break;
                        case ("WithholdingTax"):
                            //WithHolding Tax
                            this.LoadWithholdingTax(xmlDoc.DsResult);
                            break;
                        case ("Users"):
                            //Users
                            this.LoadUsers(xmlDoc.DsResult);
                            break;
                        case ("UserGroup"):
                            //UserGroup
                            this.LoadUserGroup(xmlDoc.DsResult);
                            break;
                        case ("Item"):
                            //Item
                            this.LoadItem(xmlDoc.DsResult);
                            break;
                        case ("ItemBrand"):
                            //Item Brand
                            this.LoadItemBrand(xmlDoc.DsResult);
                            break;
                        case ("ItemGroup"):
                            //Item Group
                            this.LoadItemGroup(xmlDoc.DsResult);
                            break;
                        case ("ItemModel"):
                            //Item Model
                            this.LoadItemModel(xmlDoc.DsResult);
                            break;
                        case ("ItemSerialNo"):
                            //Item Serial No
                            this.LoadItemSerialNo(xmlDoc.DsResult);
                            break;
                        case ("ItemType"):
                            //Item Type
                            this.LoadItemType(xmlDoc.DsResult);
                            break;
                        case ("ItemLocationPrice"):
                            //Item Location Price
                            this.LoadItemLocationPrice(xmlDoc.DsResult);
                            break;
                        case ("ItemCurrencyPrice"):
                            //Item Currency Price
                            this.LoadItemCurrencyPrice(xmlDoc.DsResult);
                            break;
                        // POS types are dispatched here without consulting myIsPosTableInstalled,
                        // even though BuildConstrutor hides the POS tab when POS tables are
                        // absent.
                        case ("PosCreditCard"):
                            this.LoadPosCreditCard(xmlDoc.DsResult);
                            break;
                        case ("PosDebitCard"):
                            this.LoadPosDebitCard(xmlDoc.DsResult);
                            break;
                        case ("PosVoucher"):
                            this.LoadPosVoucher(xmlDoc.DsResult);
                            break;
                        case ("PosPricePlan"):
                            this.LoadPosPricePlan(xmlDoc.DsResult);
                            break;
                        case ("PosAutoPrompt"):
                            this.LoadPosAutoPrompt(xmlDoc.DsResult);
                            break;
                        case ("PosMemberPrice"):
                            this.LoadPosMemberPrice(xmlDoc.DsResult);
                            break;
                        case ("PosMenu"):
                            this.LoadPosFastSelectionMenu(xmlDoc.DsResult);
                            break;
                        case ("PosCommission"):
                            this.LoadPosCommission(xmlDoc.DsResult);
                            break;
                        case ("PosPromoter"):
                            this.LoadPosPromoter(xmlDoc.DsResult);
                            break;
                        case ("PosUserGroup"):
                            this.LoadPosUserGroup(xmlDoc.DsResult);
                            break;
                        case ("PosUser"):
                            this.LoadPosUser(xmlDoc.DsResult);
                            break;
                        case ("PosTerminalProfile"):
                            this.LoadPosTerminalProfile(xmlDoc.DsResult);
                            break;
                        case ("PosTerminal"):
                            this.LoadPosTerminal(xmlDoc.DsResult);
                            break;
                        case ("PosCashRecord"):
                            this.LoadPosCashRecord(xmlDoc.DsResult);
                            break;
                        // The plain "Pos" type name goes to the POS sales transaction loader.
                        case ("Pos"):
                            this.LoadPosSalesTrans(xmlDoc.DsResult);
                            break;
                        case ("Promotion"):
                            this.LoadPosPromotion(xmlDoc.DsResult);
                            break;
                        case ("PosStaffAttendance"):
                            this.LoadPosStaffAttendance(xmlDoc.DsResult);
                            break;
                    }

                }
            }
        }


        /// <summary>
        /// Adds one summary row for a document type: how many master rows are marked for cancel
        /// versus the rest, and the matching money totals. A master table without an ImportAction
        /// column, or with neither a Cancelled nor a BOMOptionalCode column, gets no row at all.
        /// </summary>
        private void GetSummary(XmlDocumentOutput xmlDoc)
        {
            DataTable dtblMaster = xmlDoc.DsResult.Tables["master"];
            // ImportAction is required because both the count split and the total split filter on
            // it.
            if (dtblMaster.Columns.Contains("ImportAction"))
            {
                // BOMOptionalCode admits BOM optional masters, which are summarised alongside the
                // tables that carry a Cancelled column.
                if (dtblMaster.Columns.Contains("Cancelled") || dtblMaster.Columns.Contains("BOMOptionalCode"))
                {
                    DataRow theDataRow = this.myDtblSummary.NewRow();
                    // Stores the readable label; types with no mapping keep their raw name.
                    theDataRow["DocType"] = this.GetDocumentTypeDisplayName(xmlDoc.DocumentType);
                    // The filter quotes XmlAction.Cancel as a string literal. Rows with that
                    // action count as cancelled, and every other row, whatever its action, counts
                    // as uncancelled. Example: 5 master rows with 2 marked Cancel give 2 and 3.
                    DataRow[] drCancel = dtblMaster.Select(string.Format("ImportAction='{0}'", XmlAction.Cancel));
                    theDataRow["CancelledDocCount"] = drCancel.Length;
                    // Select() with no filter returns all current rows, so this is the row total
                    // minus the cancelled count.
                    theDataRow["UnCancelledDocCount"] = dtblMaster.Select().Length - drCancel.Length;
                    // The amount column is the first one present in a fixed priority: LocalTotal,
                    // Total, LocalPaymentAmt, PaymentAmt, TotalCR, NetTotal. The first and third
                    // also name a fallback column in sumLocalField. Example: a master with TotalCR
                    // but none of the earlier columns sums TotalCR with no fallback.
                    string sumField = "";
                    string sumLocalField = "";

                    // LocalTotal is tried before Total, so a table carrying both sums the local
                    // column first and keeps Total as its fallback.
                    if (dtblMaster.Columns.Contains("LocalTotal"))
                    {
                        sumField = "LocalTotal";
                        sumLocalField = "Total";
                    }
                    else if (dtblMaster.Columns.Contains("Total"))
                    {
                        sumField = "Total";
                        sumLocalField = "";
                    }
                    else if (dtblMaster.Columns.Contains("LocalPaymentAmt"))
                    {
                        sumField = "LocalPaymentAmt";
                        sumLocalField = "PaymentAmt";
                    }
                    else if (dtblMaster.Columns.Contains("PaymentAmt"))
                    {
                        sumField = "PaymentAmt";
                        sumLocalField = "";
                    }
                    else if (dtblMaster.Columns.Contains("TotalCR"))
                    {
                        sumField = "TotalCR";
                        sumLocalField = "";
                    }
                    else if (dtblMaster.Columns.Contains("NetTotal"))
                    {
                        sumField = "NetTotal";
                        sumLocalField = "";
                    }

                    // An empty sumField means none of the six amount columns exists; counts are
                    // still reported with zero totals.
                    if (sumField != "")
                    {
                        // Compute returns DBNull when no row contributes, for example when no row
                        // matches the Cancel filter. That result is replaced by 0 below.
                        object objTotal = dtblMaster.Compute(string.Format("SUM({0})", sumField), "");
                        object objTotalCancel = dtblMaster.Compute(string.Format("SUM({0})", sumField), string.Format("ImportAction='{0}'", XmlAction.Cancel));
                        // DBNull or null becomes 0 so the decimal conversion and the zero test
                        // below work on a number.
                        if (objTotal == DBNull.Value || objTotal == null)
                        {
                            objTotal = 0;
                        }
                        if (objTotalCancel == DBNull.Value || objTotal == null)
                        {
                            objTotalCancel = 0;
                        }

                        // If the preferred column sums to zero and a fallback exists, both sums
                        // are recomputed from the fallback. Example: LocalTotal sums to 0, Total
                        // sums to 1500 with 400 on cancelled rows, so CancelledDocTotal is 400 and
                        // UnCancelledDocTotal is 1100.
                        if (CYDETOR.Data.Convert.ToDecimal(objTotal) == 0.0M && sumLocalField != "")
                        {
                            objTotal = dtblMaster.Compute(string.Format("SUM({0})", sumLocalField), "");
                            objTotalCancel = dtblMaster.Compute(string.Format("SUM({0})", sumLocalField), string.Format("ImportAction='{0}'", XmlAction.Cancel));
                        }

                        // A fallback sum over cancelled rows is DBNull when no row is marked
                        // Cancel, so it is zeroed again here.
                        if (objTotalCancel == DBNull.Value)
                        {
                            objTotalCancel = 0;
                        }


                        theDataRow["CancelledDocTotal"] = CYDETOR.Data.Convert.ToDecimal(objTotalCancel);
                        // The uncancelled total comes from subtraction rather than a second
                        // filter, so it covers rows with any ImportAction other than Cancel.
                        // Example: total 1000 with 300 cancelled gives 700.
                        theDataRow["UnCancelledDocTotal"] = CYDETOR.Data.Convert.ToDecimal(objTotal) - CYDETOR.Data.Convert.ToDecimal(objTotalCancel);
                    }
                    else
                    {
                        // This branch is reached only when no amount column was found; the row
                        // keeps its counts and shows zero for both totals.
                        theDataRow["CancelledDocTotal"] = 0;
                        theDataRow["UnCancelledDocTotal"] = 0;
                    }
                    this.myDtblSummary.Rows.Add(theDataRow);
                }
            }
        }

        /// <summary>
        /// Maps internal document type names to labels for the summary grid. Any name not listed,
        /// such as "Pos" or "Item", is returned unchanged.
        /// </summary>
        private string GetDocumentTypeDisplayName(string DocumentType)
        {
            // Starts from the raw name, so a type without a case below falls out of the switch
            // unchanged.
            string docTypeDisplayName = DocumentType;
            switch (DocumentType)
            {
                case ("ARCN"):
                    docTypeDisplayName = "AR Credit Note";
                    break;
                case ("ARDeposit"):
                    docTypeDisplayName = "AR Deposit";
                    break;
                case ("ARDN"):
                    docTypeDisplayName = "AR Debit Note";
                    break;
                case ("ARInvoice"):
                    docTypeDisplayName = "AR Invoice";
                    break;
                case ("ARPayment"):
                    docTypeDisplayName = "AR Payment";
                    break;
                case ("ARRefund"):
                    docTypeDisplayName = "AR Refund";
                    break;
                case ("ARAPContra"):
                    docTypeDisplayName = "AR & AP Contra";
                    break;
                case ("APCN"):
                    docTypeDisplayName = "AP Credit Note";
                    break;
                case ("APDeposit"):
                    docTypeDisplayName = "AP Deposit";
                    break;
                case ("APDN"):
                    docTypeDisplayName = "AP Debit Note";
                    break;
                case ("APInvoice"):
                    docTypeDisplayName = "AP Invoice";
                    break;
                case ("APPayment"):
                    docTypeDisplayName = "AP Payment";
                    break;
                case ("APRefund"):
                    docTypeDisplayName = "AP Refund";
                    break;
                case ("CashBook"):
                    docTypeDisplayName = "Cash Book";
                    break;
                case ("JournalEntry"):
                    docTypeDisplayName = "Journal Entry";
                    break;
                case ("StockAdjustment"):
                    docTypeDisplayName = "Stock Adjustment";
                    break;
                case ("StockAssembly"):
                    docTypeDisplayName = "Stock Assembly";
                    break;
                case ("StockAssemblyOrder"):
                    docTypeDisplayName = "Stock Assembly Order";
                    break;
                case ("BOMOptional"):
                    docTypeDisplayName = "Stock BOM Optional";
                    break;
                case ("StockIssue"):
                    docTypeDisplayName = "Stock Issue";
                    break;
                case ("StockReceive"):
                    docTypeDisplayName = "Stock Receive";
                    break;
                case ("StockTransfer"):
                    docTypeDisplayName = "Stock Transfer";
                    break;
                case ("StockUOMConversion"):
                    docTypeDisplayName = "Stock UOM Conversion";
                    break;
                case ("StockUpdateCost"):
                    docTypeDisplayName = "Stock Update Cost";
                    break;
                case ("StockWriteOff"):
                    docTypeDisplayName = "Stock Write-off";
                    break;
                case ("BonusPointRedemption"):
                    docTypeDisplayName = "Bonus Point Redemption";
                    break;
                case ("CancelSalesOrder"):
                    docTypeDisplayName = "Cancel Sales Order";
                    break;
                case ("CashSale"):
                    docTypeDisplayName = "Cash Sale";
                    break;
                case ("CreditNote"):
                    docTypeDisplayName = "Credit Note";
                    break;
                case ("DebitNote"):
                    docTypeDisplayName = "Debit Note";
                    break;
                case ("DeliveryOrder"):
                    docTypeDisplayName = "Delivery Order";
                    break;
                case ("DeliveryReturn"):
                    docTypeDisplayName = "Delivery Return";
                    break;
                case ("SalesInvoice"):
                    docTypeDisplayName = "Invoice";
                    break;
                case ("SalesOrder"):
                    docTypeDisplayName = "Sales Order";
                    break;
                case ("SalesQuotation"):
                    docTypeDisplayName = "Quotation";
                    break;
                case ("Consignment"):
                    docTypeDisplayName = "Consignment";
                    break;
                case ("CancelPurchaseOrder"):
                    docTypeDisplayName = "Cancel Purchase Order";
                    break;
                case ("CashPurchase"):
                    docTypeDisplayName = "Cash Purchase";
                    break;
                case ("GoodsReceivedNote"):
                    docTypeDisplayName = "Goods Received";
                    break;
                case ("GoodsReturn"):
                    docTypeDisplayName = "Goods Return";
                    break;
                case ("PurchaseInvoice"):
                    docTypeDisplayName = "Purchase Invoice";
                    break;
                case ("PurchaseOrder"):
                    docTypeDisplayName = "Purchase Order";
                    break;
                case ("PurchaseReturn"):
                    docTypeDisplayName = "Purchase Return";
                    break;
                case ("RequestQuotation"):
                    docTypeDisplayName = "Request Quotation";
                    break;
                case ("SupplierConsignment"):
                    docTypeDisplayName = "Supplier Consignment";
                    break;
            }

            // Returns either a mapped label or the input as given; the result is never null unless
            // the input was null.
            return docTypeDisplayName;

        }

        /// <summary>
        /// Binds cash book documents to their tab as a grid of up to three levels. Detail and
        /// payment detail rows hang under master rows by DocNo, and withholding tax rows hang under
        /// payment detail by DtlKey.
        /// </summary>
        private void LoadGLCashBook(DataSet ds)
        {
            // An empty master returns before the page is made visible or any relation is added, so
            // the tab stays as it was.
            if (ds.Tables["master"].Rows.Count <= 0)
            {
                return;
            }
            this.xtraTabPgDocGLCashBook.PageVisible = true;
            List<string> columnNameShow = new List<string>();
            columnNameShow.AddRange(new string[]{"DocNo","DocDate","DocType","DealWith","CurrencyCode",
                 "CurrencyRate", "Total", "Tax", "NetTotal", "Cancelled", "ImportAction" });
            // Sum columns include names not in the shown list, such as LocalTotal and LocalExTax.
            // Both lists go to VisibleGridColumnOrder with the master view.
            List<string> columnNameSum = new List<string>(new string[] { "Total", "LocalTotal", "Tax", "NetTotal", "LocalExTax",
                "LocalNetTotal", "LocalTax","TotalPayment","ExTax"});            

            List<string> columnNameDetailShow = new List<string>();
            // foreignKey0 is the child column that links each detail row to its master's DocNo.
            columnNameDetailShow.AddRange(new string[] { "Seq", "foreignKey0" });
            List<string> columnNameDetailPaymentShow = new List<string>();
            // Payment detail also lists DtlKey, the column its withholding tax rows are keyed on.
            columnNameDetailPaymentShow.AddRange(new string[] { "Seq", "foreignKey0","DtlKey"});
            List<string> columnNameWithholdShow = new List<string>();
            columnNameWithholdShow.AddRange(new string[] { "DtlKey" });
            // The relation is created with constraints. When it is added, DocNo must be unique in
            // master and every detail foreignKey0 must match an existing DocNo, otherwise
            // Relations.Add throws.
            DataRelation drlDetail = new DataRelation("Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["detail"].Columns["foreignKey0"]);
            // Payment detail rows are linked to master by DocNo, like detail, so both child levels
            // open from the same master row.
            DataRelation drlPayment = new DataRelation("Payment Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["paymentDetail"].Columns["foreignKey0"]);
            // Built up front but added only under the checks below.
            DataRelation drlWithHolding = new DataRelation("Withholding Tax Detail", ds.Tables["paymentDetail"].Columns["DtlKey"], ds.Tables["withholdingTaxDocDetail"].Columns["DtlKey"]);
            ds.Relations.Add(drlDetail);
            ds.Relations.Add(drlPayment);
            // The withholding relation needs payment rows whose DtlKey is not DBNull, and only row
            // 0 is checked. The relation is added when that first row has a key.
            if (ds.Tables["paymentDetail"].Rows.Count > 0)
            {
                if (ds.Tables["paymentDetail"].Rows[0]["DtlKey"] != DBNull.Value)
                {
                    ds.Relations.Add(drlWithHolding);
                }
            }
            // The master table is the grid's root; its child levels are reached through the
            // relations added above.
            gCtlGLCashBook.DataSource = ds.Tables["master"];
            // Level names must equal the DataRelation names, so each detail view attaches to the
            // relation of the same name.
            gCtlGLCashBook.LevelTree.Nodes.Add("Detail", gvDetailGLCashBook);
            gCtlGLCashBook.LevelTree.Nodes.Add("Payment Detail",gvPaymentDetailGLCashBook);
            // This level is registered even when the withholding relation was not added above.
            gCtlGLCashBook.LevelTree.Nodes.Add("Withholding Tax Detail", gvWithholdingTaxGLCashBook);
            VisibleGridColumnOrder(columnNameShow, gvMasterGLCashBook, columnNameSum);
            // Each detail view is set up from its own table together with the column names listed
            // above.
            AssignGridColumn(columnNameDetailShow, ds.Tables["detail"], gvDetailGLCashBook);
            AssignGridColumn(columnNameDetailPaymentShow, ds.Tables["paymentDetail"], gvPaymentDetailGLCashBook);
            AssignGridColumn(columnNameWithholdShow, ds.Tables["withholdingTaxDocDetail"], gvWithholdingTaxGLCashBook);
        }

        /// <summary>
        /// Binds journal entries as a two-level grid: master rows with their detail lines linked by
        /// DocNo.
        /// </summary>
        private void LoadGLJE(DataSet ds)
        {
            // An empty master leaves the journal tab as it was and adds no relation.
            if (ds.Tables["master"].Rows.Count <= 0)
            {
                return;
            }
            this.xtraTabPgDocGLJE.PageVisible = true;
            List<string> columnNameShow = new List<string>();
            columnNameShow.AddRange(new string[]{"DocNo","DocDate","Description","JournalType","CurrencyCode",
                 "CurrencyRate", "TotalCR", "TotalDR", "Cancelled", "ImportAction" });
            // Only credit and debit totals are listed for summing.
            List<string> columnNameSum = new List<string>(new string[] { "TotalCR", "TotalDR"});

            List<string> columnNameDetailShow = new List<string>();
            columnNameDetailShow.AddRange(new string[] { "Seq", "foreignKey0" });

            // Same constraint rules as the cash book relation: DocNo must be unique in master and
            // every foreignKey0 in detail must match one of them.
            DataRelation drlDetail = new DataRelation("Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["detail"].Columns["foreignKey0"]);
            ds.Relations.Add(drlDetail);
            gCtlGLJE.DataSource = ds.Tables["master"];
            // "Detail" matches the relation name, which attaches gvDetailGLJE to the child rows.
            gCtlGLJE.LevelTree.Nodes.Add("Detail", gvDetailGLJE);
            VisibleGridColumnOrder(columnNameShow, gvMasterGLJE, columnNameSum);
            AssignGridColumn(columnNameDetailShow, ds.Tables["detail"], gvDetailGLJE);
        }

        /// <summary>
        /// Binds AR invoices the same way as journal entries, with a wider master column list that
        /// adds debtor, term, agent and outstanding columns.
        /// </summary>
        private void LoadARInvoice(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count <= 0)
            {
                return;
            }
            this.xtraTabPgDocARInvoice.PageVisible = true;
            List<string> columnNameShow = new List<string>();
            columnNameShow.AddRange(new string[]{"DocNo","DocDate","DebtorCode","JournalType","DisplayTerm","Description","SalesAgent","CurrencyCode",
                 "CurrencyRate", "Total", "Tax", "NetTotal", "LocalNetTotal", "Outstanding", "Cancelled", "ImportAction" });
            // Sum columns include payment and local amounts that are not in the shown list.
            List<string> columnNameSum = new List<string>(new string[] { "Total", "LocalTotal", "Tax", "NetTotal", "LocalNetTotal",
                "Outstanding", "LocalTax","LocalExTax","LocalPayment","PaymentAmt","ExTax","LocalPaymentAmt"});

            List<string> columnNameDetailShow = new List<string>();
            columnNameDetailShow.AddRange(new string[] { "Seq", "foreignKey0" });

            // As with the other loaders, adding this relation requires a unique DocNo in master
            // and a matching DocNo for every foreignKey0 in detail.
            DataRelation drlDetail = new DataRelation("Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["detail"].Columns["foreignKey0"]);
            ds.Relations.Add(drlDetail);
            gCtlARInvoice.DataSource = ds.Tables["master"];
            // The node name "Detail" must match the relation name above, or the detail view would
            // not attach to the invoice lines.
            gCtlARInvoice.LevelTree.Nodes.Add("Detail", gvDetailARInvoice);
            VisibleGridColumnOrder(columnNameShow, gvMasterARInvoice, columnNameSum);
            AssignGridColumn(columnNameDetailShow, ds.Tables["detail"], gvDetailARInvoice);
        }
    }
}
