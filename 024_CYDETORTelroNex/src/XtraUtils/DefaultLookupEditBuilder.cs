using System;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.XtraUtils {
	/// <summary>
	/// It contains reference to all LookupEditBuilders that is commonly used in application.
    /// It is a factory class; that is it creates and stores instances of builders.
	/// </summary>
	public class DefaultLookupEditBuilder {
        /// <summary>
        /// The setting this instance was created with, or the level-0 setting that GetOrCreate
        /// later stored in its place. The item builder getters read it when they build an instance.
        /// </summary>
        DBSetting myDBSetting;

        /// <summary>
        /// Internal, so callers outside the assembly obtain instances only through GetOrCreate.
        /// That keeps one instance per connection string.
        /// </summary>
        internal DefaultLookupEditBuilder(DBSetting dbSetting) {
            // Field initializers run before this constructor body, so every eager builder field is
            // already non-null here. The lazily created item builders are still null, so
            // SetDBSetting skips them. Their getters apply myDBSetting when they first build them.
            SetDBSetting(dbSetting);
        }

		/// <summary>
		/// You can use Debtor Lookup Editor to search for debtor code and name.
		/// </summary>
		public DebtorLookupEditBuilder DebtorLookupEditBuilder = new DebtorLookupEditBuilder();
		/// <summary>
		/// You can use Creditor Lookup Editor to search for creditor code and name.
		/// </summary>
		public CreditorLookupEditBuilder CreditorLookupEditBuilder = new CreditorLookupEditBuilder();
		/// <summary>
		/// You can use Debtor Type Lookup Editor to search for debtor type code and name.
		/// </summary>
		public DebtorTypeLookupEditBuilder DebtorTypeLookupEditBuilder = new DebtorTypeLookupEditBuilder();
		/// <summary>
		/// You can use Creditor Type Lookup Editor to search for creditor type code and name.
		/// </summary>
		public CreditorTypeLookupEditBuilder CreditorTypeLookupEditBuilder = new CreditorTypeLookupEditBuilder();
		/// <summary>
		/// You can use Area Lookup Editor to search for area code and name.
		/// </summary>
		public AreaLookupEditBuilder AreaLookupEditBuilder = new AreaLookupEditBuilder();
		/// <summary>
		/// You can use Price Category Lookup Editor to search for price category code and name.
		/// </summary>
		public PriceCategoryLookupEditBuilder PriceCategoryLookupEditBuilder = new PriceCategoryLookupEditBuilder();
		/// <summary>
		/// You can use Shipping Method Lookup Editor to search for shipping method code and name.
		/// </summary>
		public ShippingMethodLookupEditBuilder ShippingMethodLookupEditBuilder = new ShippingMethodLookupEditBuilder();
		/// <summary>
		/// You can use Item UOM Lookup Editor to search for item UOM.
		/// </summary>
		public ItemUOMLookupEditBuilder ItemUOMLookupEditBuilder = new ItemUOMLookupEditBuilder();
        /// <summary>
        /// You can use Item Batch Lookup Editor in Receive stock to search for batch no for item.
        /// </summary>
        public ItemBatchForReceiveLookupEditBuilder ItemBatchForReceiveLookupEditBuilder = new ItemBatchForReceiveLookupEditBuilder();
        /// <summary>
        /// You can use Item Batch Lookup Editor to search for batch no for item.
        /// </summary>
        public ItemBatchLookupEditBuilder ItemBatchLookupEditBuilder = new ItemBatchLookupEditBuilder();
        /// <summary>
        /// You can use Distinct Batch No Lookup Editor to search for distinct batch no for item.
        /// </summary>
        public DistinctItemBatchLookupEditBuilder DistinctItemBatchLookupEditBuilder = new DistinctItemBatchLookupEditBuilder();
		/// <summary>
		/// You can use Location Lookup Editor to search for location for item (in all locations).
		/// </summary>
		public LocationLookupEditBuilder LocationLookupEditBuilder = new LocationLookupEditBuilder();
        /// <summary>
        /// You can use Locations Lookup Editor to search for location.
        /// </summary>
        public AllLocationsLookupEditBuilder AllLocationsLookupEditBuilder = new AllLocationsLookupEditBuilder();
		/// <summary>
		/// You can use Project Lookup Editor to search for project.
		/// </summary>
		public ProjectLookupEditBuilder ProjectLookupEditBuilder = new ProjectLookupEditBuilder();
        /// <summary>
        /// You can use Projects Lookup Editor to search for project.
        /// </summary>
        public AllProjectsLookupEditBuilder AllProjectsLookupEditBuilder = new AllProjectsLookupEditBuilder();
		/// <summary>
		/// You can use Department Lookup Editor to search for department.
		/// </summary>
		public DepartmentLookupEditBuilder DepartmentLookupEditBuilder = new DepartmentLookupEditBuilder();
        /// <summary>
        /// You can use Department Lookup Editor to search for department.
        /// </summary>
        public AllDepartmentsLookupEditBuilder AllDepartmentsLookupEditBuilder = new AllDepartmentsLookupEditBuilder();
		/// <summary>
		/// You can use Display Term Lookup Editor to search for display term code and name.
		/// </summary>
		public DisplayTermLookupEditBuilder DisplayTermLookupEditBuilder = new DisplayTermLookupEditBuilder();
		/// <summary>
		/// You can use Sales Agent Lookup Editor to search for sales agent code and name.
		/// </summary>
		public SalesAgentLookupEditBuilder SalesAgentLookupEditBuilder = new SalesAgentLookupEditBuilder();
        /// <summary>
        /// You can use Purchase Agent Lookup Editor to search for purchase agent code and name.
        /// </summary>
        public PurchaseAgentLookupEditBuilder PurchaseAgentLookupEditBuilder = new PurchaseAgentLookupEditBuilder();
		/// <summary>
		/// You can use Sales Tax Lookup Editor to search for tax type.
		/// </summary>
		public TaxTypeLookupEditBuilder TaxTypeSupplyLookupEditBuilder = new TaxTypeLookupEditBuilder(Tax.TaxSupplyPurchase.Supply);
		/// <summary>
		/// You can use Purchase Tax Lookup Editor to search for tax type.
		/// </summary>
		public TaxTypeLookupEditBuilder TaxTypePurchaseLookupEditBuilder = new TaxTypeLookupEditBuilder(Tax.TaxSupplyPurchase.Purchase);
		/// <summary>
		/// You can use User Lookup Editor to search for user name.
		/// </summary>
		public UserLookupEditBuilder UserLookupEditBuilder = new UserLookupEditBuilder();
		/// <summary>
		/// You can use Currency Lookup Editor to search for currency.
		/// </summary>
		public CurrencyLookupEditBuilder CurrencyLookupEditBuilder = new CurrencyLookupEditBuilder();

        /// <summary>
        /// You can use Supply Purchase Tax Lookup Editor to search for supply tax or purchase tax.
        /// </summary>
        public SupplyPurchaseLookupEditBuilder SupplyPurchaseLookupEditBuilder = new SupplyPurchaseLookupEditBuilder();

		/// <summary>
		/// You can use Posting Account Group Lookup Editor to search for posting account.
		/// </summary>
		public PostingAccountGroupLookupEditBuilder PostingAccountGroupLookupEditBuilder = new PostingAccountGroupLookupEditBuilder();

        /// <summary>
        /// You can use Payment Method Lookup Editor to search for payment method.
        /// </summary>
        public PaymentMethodLookupEditBuilder PaymentMethodLookupEditBuilder = new PaymentMethodLookupEditBuilder();

        /// <summary>
        /// You can use Bank or Cash Payment Method Lookup Editor to search for bank or cash payment method.
        /// </summary>
        public BankCashPaymentMethodLookupEditBuilder BankCashPaymentMethodLookupEditBuilder = new BankCashPaymentMethodLookupEditBuilder();

        /// <summary>
        /// You can use Deposit Payment Method Lookup Editor to search for deposit payment method.
        /// </summary>
        public DepositPaymentMethodLookupEditBuilder DepositPaymentMethodLookupEditBuilder = new DepositPaymentMethodLookupEditBuilder();

		/// <summary>
		/// You can use Account Lookup Editor to search for account.
		/// </summary>
		public NormalAccountLookupEditBuilder NormalAccountLookupEditBuilder = new NormalAccountLookupEditBuilder();
        /// <summary>
        /// You can use Expenses Account Lookup Editor to search for expenses account.
        /// </summary>
        public ExpensesAccountLookupEditBuilder ExpensesAccountLookupEditBuilder = new ExpensesAccountLookupEditBuilder();
        /// <summary>
        /// You can use Cash Book Entry Account Lookup Editor to search for account in cash book entry.
        /// </summary>
        public CashBookEntryAccountLookupEditBuilder CashBookEntryAccountLookupEditBuilder = new CashBookEntryAccountLookupEditBuilder();
        /// <summary>
        /// You can use Journal Entry Account Lookup Editor to search for account in journal entry.
        /// </summary>
        public JournalEntryAccountLookupEditBuilder JournalEntryAccountLookupEditBuilder = new JournalEntryAccountLookupEditBuilder();
        /// <summary>
        /// You can use Ledger Account Lookup Editor to search for account in ledger selection.
        /// </summary>
        public LedgerAccountLookupEditBuilder LedgerAccountLookupEditBuilder = new LedgerAccountLookupEditBuilder();
		/// <summary>
		/// You can use Account Account Lookup Editor to search for account but only show Control Account.
		/// </summary>
		public AllControlAccountLookupEditBuilder AllControlAccountLookupEditBuilder = new AllControlAccountLookupEditBuilder();

        /// <summary>
        /// You can use Account Account Lookup Editor to search for account.
        /// </summary>
        public AllAccountLookupEditBuilder AllAccountLookupEditBuilder = new AllAccountLookupEditBuilder();

		/// <summary>
		/// You can use Stock Set Lookup Editor to search for stock set.
		/// </summary>
		public StockSetLookupEditBuilder StockSetLookupEditBuilder = new StockSetLookupEditBuilder();

		/// <summary>
		/// You can use Journal Type Lookup Editor to search for journal type but only include cash book, ar invoice, ap bill, ar/ap/cash receipt, ar/ap/cash payment and journal type.
		/// </summary>
		public JournalTypeLookupEditBuilder JournalTypeLookupEditBuilder = new JournalTypeLookupEditBuilder();

		/// <summary>
		/// You can use Journal Type Lookup Editor to search for journal type but only include debit and credit note, journal type and normal debit and credit note.
		/// </summary>
		public JournalTypeLookupEditBuilder JournalTypeForARInvoiceDNLookupEditBuilder = new JournalTypeLookupEditBuilder(JournalEntryType.ARInvoiceDN);

		/// <summary>
		/// You can use Journal Type Lookup Editor to search for journal type but only include debit and credit note, journal type and normal debit and credit note.
		/// </summary>
		public JournalTypeLookupEditBuilder JournalTypeForARCNLookupEditBuilder = new JournalTypeLookupEditBuilder(JournalEntryType.ARCN);

		/// <summary>
		/// You can use Journal Type Lookup Editor to search for journal type but only include debit and credit note, journal type and normal debit and credit note.
		/// </summary>
		public JournalTypeLookupEditBuilder JournalTypeForAPBillDNLookupEditBuilder = new JournalTypeLookupEditBuilder(JournalEntryType.APBillDN);

		/// <summary>
		/// You can use Journal Type Lookup Editor to search for journal type but only include debit and credit note, journal type and normal debit and credit note.
		/// </summary>
		public JournalTypeLookupEditBuilder JournalTypeForAPCNLookupEditBuilder = new JournalTypeLookupEditBuilder(JournalEntryType.APCN);
        
        /// <summary>
        /// You can use Journal Type Lookup Editor to search for journal type but only include journal type.
        /// </summary>
		public JournalTypeLookupEditBuilder JournalTypeForJournalEntryOnlyLookupEditBuilder = new JournalTypeLookupEditBuilder(JournalEntryType.JournalEntryOnly);

        /// <summary>
        /// You can use Journal Type Lookup Editor to search for journal type but only include Bank, Cash book, Cash Sales, Cash Purchase, Cash Receipt and Cash Payment.
        /// </summary>
        public JournalTypeLookupEditBuilder JournalTypeForPaymentMethodLookupEditBuilder = new JournalTypeLookupEditBuilder(JournalEntryType.PaymentMethod);

		/// <summary>
		/// You can use DocKey Lookup Editor to search for document no for cash payment.
		/// </summary>
		public DocNoFormatLookupEditBuilder CashPaymentDocNoFormatLookupEditBuilder = new DocNoFormatLookupEditBuilder("PV");
		/// <summary>
		/// You can use DocKey Lookup Editor to search for document no for cash receipt.
		/// </summary>
		public DocNoFormatLookupEditBuilder CashReceiptDocNoFormatLookupEditBuilder = new DocNoFormatLookupEditBuilder("OR");
		/// <summary>
		/// You can use DocKey Lookup Editor to search for document no for journal entry.
		/// </summary>
		public DocNoFormatLookupEditBuilder JournalEntryDocNoFormatLookupEditBuilder = new DocNoFormatLookupEditBuilder("JE");
		/// <summary>
		/// You can use DocKey Lookup Editor to search for document no for quotation.
		/// </summary>
		public DocNoFormatLookupEditBuilder QuotationDocNoFormatLookupEditBuilder = new DocNoFormatLookupEditBuilder("QT");
		/// <summary>
		/// You can use DocKey Lookup Editor to search for document no for sales order.
		/// </summary>
		public DocNoFormatLookupEditBuilder SalesOrderDocNoFormatLookupEditBuilder = new DocNoFormatLookupEditBuilder("SO");
		/// <summary>
		/// You can use DocKey Lookup Editor to search for document no for delivery order.
		/// </summary>
		public DocNoFormatLookupEditBuilder DeliveryOrderDocNoFormatLookupEditBuilder = new DocNoFormatLookupEditBuilder("DO");
		/// <summary>
		/// You can use DocKey Lookup Editor to search for document no for invoice.
		/// </summary>
		public DocNoFormatLookupEditBuilder InvoiceDocNoFormatLookupEditBuilder = new DocNoFormatLookupEditBuilder("IV");
		/// <summary>
		/// You can use DocKey Lookup Editor to search for document no for cash sale.
		/// </summary>
		public DocNoFormatLookupEditBuilder CashSaleDocNoFormatLookupEditBuilder = new DocNoFormatLookupEditBuilder("CS");
		/// <summary>
		/// You can use DocKey Lookup Editor to search for document no for debit note.
		/// </summary>
		public DocNoFormatLookupEditBuilder DebitNoteDocNoFormatLookupEditBuilder = new DocNoFormatLookupEditBuilder("DN");
		/// <summary>
		/// You can use DocKey Lookup Editor to search for document no for credit note.
		/// </summary>
		public DocNoFormatLookupEditBuilder CreditNoteDocNoFormatLookupEditBuilder = new DocNoFormatLookupEditBuilder("CN");
		/// <summary>
		/// You can use DocKey Lookup Editor to search for document no for cancel sales order.
		/// </summary>
		public DocNoFormatLookupEditBuilder CancelSODocNoFormatLookupEditBuilder = new DocNoFormatLookupEditBuilder("XS");
		/// <summary>
		/// You can use DocKey Lookup Editor to search for document no for delivery return.
		/// </summary>
		public DocNoFormatLookupEditBuilder DeliveryReturnDocNoFormatLookupEditBuilder = new DocNoFormatLookupEditBuilder("DR");
		/// <summary>
		/// You can use DocKey Lookup Editor to search for document no for consignment note.
		/// </summary>
		public DocNoFormatLookupEditBuilder ConsignmentDocNoFormatLookupEditBuilder = new DocNoFormatLookupEditBuilder("CG");
		/// <summary>
		/// You can use DocKey Lookup Editor to search for document no for tax.
		/// </summary>
		public TaxDocNoFormatLookupEditBuilder TaxDocNoFormatLookupEditBuilder = new TaxDocNoFormatLookupEditBuilder();
        
        /// <summary>
		/// You can use DocKey Lookup Editor to search for document no for request for quotation.
		/// </summary>
		public DocNoFormatLookupEditBuilder RequestForQuotationDocNoFormatLookupEditBuilder = new DocNoFormatLookupEditBuilder("RQ");
		/// <summary>
		/// You can use DocKey Lookup Editor to search for document no for purchase order.
		/// </summary>
		public DocNoFormatLookupEditBuilder PurchaseOrderDocNoFormatLookupEditBuilder = new DocNoFormatLookupEditBuilder("PO");
		/// <summary>
		/// You can use DocKey Lookup Editor to search for document no for goods receive.
		/// </summary>
		public DocNoFormatLookupEditBuilder GoodsReceiveDocNoFormatLookupEditBuilder = new DocNoFormatLookupEditBuilder("GR");
        /// <summary>
		/// You can use DocKey Lookup Editor to search for document no for purchase invoice.
		/// </summary>
		public DocNoFormatLookupEditBuilder PurchaseInvoiceDocNoFormatLookupEditBuilder = new DocNoFormatLookupEditBuilder("PI");
		/// <summary>
		/// You can use DocKey Lookup Editor to search for document no for ap debit note.
		/// </summary>
		public DocNoFormatLookupEditBuilder APDebitNoteDocNoFormatLookupEditBuilder = new DocNoFormatLookupEditBuilder("PD");
		/// <summary>
		/// You can use DocKey Lookup Editor to search for document no for cash purchase.
		/// </summary>
		public DocNoFormatLookupEditBuilder CashPurchaseDocNoFormatLookupEditBuilder = new DocNoFormatLookupEditBuilder("CP");
		/// <summary>
		/// You can use DocKey Lookup Editor to search for document no for purchase return.
		/// </summary>
		public DocNoFormatLookupEditBuilder PurchaseReturnDocNoFormatLookupEditBuilder = new DocNoFormatLookupEditBuilder("PR");
		/// <summary>
		/// You can use DocKey Lookup Editor to search for document no for cancel purchase order.
		/// </summary>
		public DocNoFormatLookupEditBuilder CancelPODocNoFormatLookupEditBuilder = new DocNoFormatLookupEditBuilder("XP");
		/// <summary>
		/// You can use DocKey Lookup Editor to search for document no for goods return.
		/// </summary>
		public DocNoFormatLookupEditBuilder GoodsReturnDocNoFormatLookupEditBuilder = new DocNoFormatLookupEditBuilder("GT");
		/// <summary>
		/// You can use DocKey Lookup Editor to search for document no for supplier consignment.
		/// </summary>
		public DocNoFormatLookupEditBuilder SupplierConsignmentDocNoFormatLookupEditBuilder = new DocNoFormatLookupEditBuilder("SG");
		/// <summary>
		/// You can use DocKey Lookup Editor to search for document no for stock adjustment.
		/// </summary>
		public DocNoFormatLookupEditBuilder StockAdjustmentDocNoFormatLookupEditBuilder = new DocNoFormatLookupEditBuilder("SA");
		/// <summary>
		/// You can use DocKey Lookup Editor to search for document no for stock assembly.
		/// </summary>
		public DocNoFormatLookupEditBuilder StockAssemblyDocNoFormatLookupEditBuilder = new DocNoFormatLookupEditBuilder("AS");
		/// <summary>
		/// You can use DocKey Lookup Editor to search for document no for assembly order.
		/// </summary>
		public DocNoFormatLookupEditBuilder StockAssemblyOrderDocNoFormatLookupEditBuilder = new DocNoFormatLookupEditBuilder("AO");
		/// <summary>
		/// You can use DocKey Lookup Editor to search for document no for stock issue.
		/// </summary>
		public DocNoFormatLookupEditBuilder StockIssueDocNoFormatLookupEditBuilder = new DocNoFormatLookupEditBuilder("SI");
		/// <summary>
		/// You can use DocKey Lookup Editor to search for document no for stock receive.
		/// </summary>
		public DocNoFormatLookupEditBuilder StockReceiveDocNoFormatLookupEditBuilder = new DocNoFormatLookupEditBuilder("SR");
		/// <summary>
		/// You can use DocKey Lookup Editor to search for document no for stock write off.
		/// </summary>
		public DocNoFormatLookupEditBuilder StockWriteOffDocNoFormatLookupEditBuilder = new DocNoFormatLookupEditBuilder("WO");
		/// <summary>
		/// You can use DocKey Lookup Editor to search for document no for stock transfer.
		/// </summary>
		public DocNoFormatLookupEditBuilder StockTransferDocNoFormatLookupEditBuilder = new DocNoFormatLookupEditBuilder("ST");
		/// <summary>
		/// You can use DocKey Lookup Editor to search for document no for stock uom conversion.
		/// </summary>
		public DocNoFormatLookupEditBuilder StockUOMConversionDocNoFormatLookupEditBuilder = new DocNoFormatLookupEditBuilder("UC");
		/// <summary>
		/// You can use DocKey Lookup Editor to search for document no for stock update cost.
		/// </summary>
		public DocNoFormatLookupEditBuilder StockUpdateCostDocNoFormatLookupEditBuilder = new DocNoFormatLookupEditBuilder("UT");
		/// <summary>
		/// You can use Cash Flow Category Lookup Editor to search for cash flow category.
		/// </summary>
		public CashFlowCategoryLookupEditBuilder CashFlowCategoryLookupEditBuilder = new CashFlowCategoryLookupEditBuilder();
		/// <summary>
		/// You can use CN Type Lookup Editor to search for credit note type.
		/// </summary>
		public CNTypeLookupEditBuilder CNTypeLookupEditBuilder = new CNTypeLookupEditBuilder();
		/// <summary>
		/// You can use DN Type Lookup Editor to search for debit note type.
		/// </summary>
		public DNTypeLookupEditBuilder DNTypeLookupEditBuilder = new DNTypeLookupEditBuilder();
        /// <summary>
        /// You can use Item Package Lookup Editor to search for item package.
        /// </summary>
        public ItemPackageLookupEditBuilder ItemPackageLookupEditBuilder = new ItemPackageLookupEditBuilder();
        /// <summary>
        /// You can use DocKey Lookup Editor to search for document no for gift rule.
        /// </summary>
        public DocNoFormatLookupEditBuilder GiftRuleDocNoFormatLookupEditBuilder = new DocNoFormatLookupEditBuilder("GI");
        /// <summary>
        /// You can use GST Capital Goods Lookup Editor to search for GST Capital Goods.
        /// </summary>
        public GSTCapitalGoodsLookupEditBuilder GSTCapitalGoodsLookupEditBuilder = new GSTCapitalGoodsLookupEditBuilder();

        /// <summary>
        /// You can use Withholding Tax Receipt Lookup Editor to search for withholding tax.
        /// </summary>
		public WithholdingTaxLookupEditBuilder WithholdingTaxReceiptLookupEditBuilder = new WithholdingTaxLookupEditBuilder(WithholdingTax.WithholdingTaxReceiptPayment.Receipt);

        /// <summary>
        /// You can use Withholding Tax Payment Lookup Editor to search for withholding tax.
        /// </summary>
		public WithholdingTaxLookupEditBuilder WithholdingTaxPaymentLookupEditBuilder = new WithholdingTaxLookupEditBuilder(WithholdingTax.WithholdingTaxReceiptPayment.Payment);
        /// <summary>
        /// You can use Tariff Lookup Editor to search for tariff code (the GL's cash book and
        /// journal entry details).
        /// </summary>
        public TariffLookupEditBuilder TariffLookupEditBuilder = new TariffLookupEditBuilder();

        #region Item Lookup Editor Builders


        /// <summary>
        /// Defaults to ItemLookupEditBuilder. Assign a type that implements ILookupEditBuilder and
        /// has a parameterless constructor to substitute a custom item editor. A null value makes
        /// the next read of ItemLookupEditBuilder throw.
        /// </summary>
        private System.Type myItemLookupEditBuilderType = typeof(ItemLookupEditBuilder);
        public System.Type ItemLookupEditBuilderType {
            get { return myItemLookupEditBuilderType; }
            set { myItemLookupEditBuilderType = value; }
        }

        /// <summary>
        /// Cache for the item builder. It stays null until the getter is first read.
        /// </summary>
        private ILookupEditBuilder myItemLookupEditBuilder = null;
        /// <summary>
        /// You can use Item Lookup Editor to search for item.
        /// </summary>
        public ILookupEditBuilder ItemLookupEditBuilder {
            get {
                // The builder is rebuilt when none exists yet or when ItemLookupEditBuilderType
                // has changed since it was built. The comparison uses the exact runtime type, so
                // an instance of a subclass does not count as a match. Setting the type property
                // alone creates nothing; the swap happens on the next read here, and the previous
                // instance is dropped.
                if (myItemLookupEditBuilder == null || myItemLookupEditBuilder.GetType() != myItemLookupEditBuilderType) {
                    // Looks up a parameterless constructor, public or non-public. If the
                    // configured type has none, GetConstructor returns null and the Invoke below
                    // throws NullReferenceException.
                    System.Reflection.ConstructorInfo constructorInfo = myItemLookupEditBuilderType.GetConstructor(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new System.Type[0], null);
                    // The "as" cast yields null if the type does not implement ILookupEditBuilder.
                    // The next line then throws NullReferenceException instead of an
                    // InvalidCastException.
                    myItemLookupEditBuilder = constructorInfo.Invoke(new object[0]) as ILookupEditBuilder;
                    // A freshly built replacement gets the instance's current myDBSetting, so a
                    // swapped type queries the same database as the builder it replaces.
                    myItemLookupEditBuilder.SetDBSetting(myDBSetting);
                }

                return myItemLookupEditBuilder;
            }
        }

        /// <summary>
        /// Defaults to ItemSelectorLookupEditBuilder. The same rules apply as for
        /// ItemLookupEditBuilderType: an ILookupEditBuilder with a parameterless constructor. A
        /// change takes effect on the next read of ItemSelectorLookupEditBuilder.
        /// </summary>
        private System.Type myItemSelectorLookupEditBuilderType = typeof(ItemSelectorLookupEditBuilder);
        public System.Type ItemSelectorLookupEditBuilderType {
            get { return myItemSelectorLookupEditBuilderType; }
            set { myItemSelectorLookupEditBuilderType = value; }
        }

        private ILookupEditBuilder myItemSelectorLookupEditBuilder = null;
        /// <summary>
        /// You can use Item Selector Lookup Editor to search for item.
        /// </summary>
        public ILookupEditBuilder ItemSelectorLookupEditBuilder {
            get {
                // Same rebuild rule as the item builder: build when null or when the exact runtime
                // type differs from the configured type.
                if (myItemSelectorLookupEditBuilder == null || myItemSelectorLookupEditBuilder.GetType() != myItemSelectorLookupEditBuilderType) {
                    // A missing parameterless constructor makes Invoke below throw, and a type
                    // that is not an ILookupEditBuilder makes SetDBSetting below throw.
                    System.Reflection.ConstructorInfo constructorInfo = myItemSelectorLookupEditBuilderType.GetConstructor(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new System.Type[0], null);
                    myItemSelectorLookupEditBuilder = constructorInfo.Invoke(new object[0]) as ILookupEditBuilder;
                    myItemSelectorLookupEditBuilder.SetDBSetting(myDBSetting);
                }

                return myItemSelectorLookupEditBuilder;
            }
        }

        /// <summary>
        /// Defaults to PurchaseItemLookupEditBuilder. It must implement ILookupEditBuilder and have
        /// a parameterless constructor, public or non-public.
        /// </summary>
        private System.Type myPurchaseItemLookupEditBuilderType = typeof(PurchaseItemLookupEditBuilder);
        public System.Type PurchaseItemLookupEditBuilderType {
            get { return myPurchaseItemLookupEditBuilderType; }
            set { myPurchaseItemLookupEditBuilderType = value; }
        }

        ILookupEditBuilder myPurchaseItemLookupEditBuilder = null;
        /// <summary>
        /// You can use Purchase Item Lookup Editor to search for purchase item.
        /// </summary>
        public ILookupEditBuilder PurchaseItemLookupEditBuilder {
            get {
                // Built lazily, and rebuilt whenever PurchaseItemLookupEditBuilderType no longer
                // equals the cached instance's exact type.
                if (myPurchaseItemLookupEditBuilder == null || myPurchaseItemLookupEditBuilder.GetType() != myPurchaseItemLookupEditBuilderType) {
                    System.Reflection.ConstructorInfo constructorInfo = myPurchaseItemLookupEditBuilderType.GetConstructor(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new System.Type[0], null);
                    myPurchaseItemLookupEditBuilder = constructorInfo.Invoke(new object[0]) as ILookupEditBuilder;
                    // The new instance takes the current myDBSetting, including any setting stored
                    // by GetOrCreate after construction.
                    myPurchaseItemLookupEditBuilder.SetDBSetting(myDBSetting);
                }

                return myPurchaseItemLookupEditBuilder;
            }
        }

        /// <summary>
        /// Defaults to BOMItemLookupEditBuilder. It must implement ILookupEditBuilder and have a
        /// parameterless constructor.
        /// </summary>
        private System.Type myBOMItemLookupEditBuilderType = typeof(BOMItemLookupEditBuilder);
        public System.Type BOMItemLookupEditBuilderType {
            get { return myBOMItemLookupEditBuilderType; }
            set { myBOMItemLookupEditBuilderType = value; }
        }

        private ILookupEditBuilder myBOMItemLookupEditBuilder = null;
        /// <summary>
        /// You can use BOM Item Lookup Editor to search for BOM item.
        /// </summary>
        public ILookupEditBuilder BOMItemLookupEditBuilder {
            get {
                // Built lazily, and rebuilt whenever BOMItemLookupEditBuilderType differs from the
                // cached instance's exact type.
                if (myBOMItemLookupEditBuilder == null || myBOMItemLookupEditBuilder.GetType() != myBOMItemLookupEditBuilderType) {
                    System.Reflection.ConstructorInfo constructorInfo = myBOMItemLookupEditBuilderType.GetConstructor(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new System.Type[0], null);
                    myBOMItemLookupEditBuilder = constructorInfo.Invoke(new object[0]) as ILookupEditBuilder;
                    myBOMItemLookupEditBuilder.SetDBSetting(myDBSetting);
                }

                return myBOMItemLookupEditBuilder;
            }
        }

        /// <summary>
        /// Defaults to ItemGroupLookupEditBuilder. A replacement must implement ILookupEditBuilder
        /// and have a parameterless constructor.
        /// </summary>
        private System.Type myItemGroupLookupEditBuilderType = typeof(ItemGroupLookupEditBuilder);
        public System.Type ItemGroupLookupEditBuilderType {
            get { return myItemGroupLookupEditBuilderType; }
            set { myItemGroupLookupEditBuilderType = value; }
        }

        /// <summary>
        /// Defaults to ItemTypeLookupEditBuilder. A replacement must implement ILookupEditBuilder
        /// and have a parameterless constructor.
        /// </summary>
        private System.Type myItemTypeLookupEditBuilderType = typeof(ItemTypeLookupEditBuilder);
        public System.Type ItemTypeLookupEditBuilderType {
            get { return myItemTypeLookupEditBuilderType; }
            set { myItemTypeLookupEditBuilderType = value; }
        }

        private ILookupEditBuilder myItemGroupLookupEditBuilder = null;
        /// <summary>
        /// You can use Item Group Lookup Editor to search for item group.
        /// </summary>
        public ILookupEditBuilder ItemGroupLookupEditBuilder {
            get {
                // Built lazily, and rebuilt whenever ItemGroupLookupEditBuilderType differs from
                // the cached instance's exact type.
                if (myItemGroupLookupEditBuilder == null || myItemGroupLookupEditBuilder.GetType() != myItemGroupLookupEditBuilderType) {
                    System.Reflection.ConstructorInfo constructorInfo = myItemGroupLookupEditBuilderType.GetConstructor(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new System.Type[0], null);
                    myItemGroupLookupEditBuilder = constructorInfo.Invoke(new object[0]) as ILookupEditBuilder;
                    myItemGroupLookupEditBuilder.SetDBSetting(myDBSetting);
                }

                return myItemGroupLookupEditBuilder;
            }
        }

        private ILookupEditBuilder myItemTypeLookupEditBuilder = null;
        /// <summary>
        /// You can use Item Type Lookup Editor to search for item type.
        /// </summary>
        public ILookupEditBuilder ItemTypeLookupEditBuilder {
            get {
                // Built lazily, and rebuilt whenever ItemTypeLookupEditBuilderType differs from
                // the cached instance's exact type.
                if (myItemTypeLookupEditBuilder == null || myItemTypeLookupEditBuilder.GetType() != myItemTypeLookupEditBuilderType) {
                    System.Reflection.ConstructorInfo constructorInfo = myItemTypeLookupEditBuilderType.GetConstructor(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new System.Type[0], null);
                    myItemTypeLookupEditBuilder = constructorInfo.Invoke(new object[0]) as ILookupEditBuilder;
                    myItemTypeLookupEditBuilder.SetDBSetting(myDBSetting);
                }

                return myItemTypeLookupEditBuilder;
            }
        }
        #endregion

        /// <summary>
        /// Stores dbSetting and passes it to every builder this class holds. The six
        /// reflection-built item builders are updated only if they already exist; the rest are
        /// always non-null because their fields are initialized at declaration. A new builder field
        /// must be added to this list as well, or it keeps its default database setting.
        /// </summary>
        private void SetDBSetting(DBSetting dbSetting) {
            myDBSetting = dbSetting;
            // Null checks are needed because the item builders are created on first read of their
            // getters. A builder not yet created picks up myDBSetting when it is built.
            if (myItemLookupEditBuilder != null) {
                myItemLookupEditBuilder.SetDBSetting(dbSetting);
            }
            if (myItemSelectorLookupEditBuilder != null) {
                myItemSelectorLookupEditBuilder.SetDBSetting(dbSetting);
            }
            if (myPurchaseItemLookupEditBuilder != null) {
                myPurchaseItemLookupEditBuilder.SetDBSetting(dbSetting);
            }
            if (myBOMItemLookupEditBuilder != null) {
                myBOMItemLookupEditBuilder.SetDBSetting(dbSetting);
            }
            if (myItemGroupLookupEditBuilder != null) {
                myItemGroupLookupEditBuilder.SetDBSetting(dbSetting);
            }
            if (myItemTypeLookupEditBuilder != null) {
                myItemTypeLookupEditBuilder.SetDBSetting(dbSetting);
            }
            // From here on, every field was initialized at declaration, so no null check is
            // needed. These calls run in declaration order, and none depends on another.
            DebtorLookupEditBuilder.SetDBSetting(dbSetting);
            CreditorLookupEditBuilder.SetDBSetting(dbSetting);
            DebtorTypeLookupEditBuilder.SetDBSetting(dbSetting);
            CreditorTypeLookupEditBuilder.SetDBSetting(dbSetting);
            AreaLookupEditBuilder.SetDBSetting(dbSetting);
            PriceCategoryLookupEditBuilder.SetDBSetting(dbSetting);
            ShippingMethodLookupEditBuilder.SetDBSetting(dbSetting);
            ItemUOMLookupEditBuilder.SetDBSetting(dbSetting);
            ItemBatchForReceiveLookupEditBuilder.SetDBSetting(dbSetting);
            ItemBatchLookupEditBuilder.SetDBSetting(dbSetting);
            DistinctItemBatchLookupEditBuilder.SetDBSetting(dbSetting);
            LocationLookupEditBuilder.SetDBSetting(dbSetting);
            AllLocationsLookupEditBuilder.SetDBSetting(dbSetting);
            ProjectLookupEditBuilder.SetDBSetting(dbSetting);
            AllProjectsLookupEditBuilder.SetDBSetting(dbSetting);
            DepartmentLookupEditBuilder.SetDBSetting(dbSetting);
            AllDepartmentsLookupEditBuilder.SetDBSetting(dbSetting);
            DisplayTermLookupEditBuilder.SetDBSetting(dbSetting);
            SalesAgentLookupEditBuilder.SetDBSetting(dbSetting);
            PurchaseAgentLookupEditBuilder.SetDBSetting(dbSetting);
            // The supply and purchase tax builders are separate instances of the same class. They
            // differ only in the Tax.TaxSupplyPurchase value passed at construction, so each needs
            // its own call.
            TaxTypeSupplyLookupEditBuilder.SetDBSetting(dbSetting);
            TaxTypePurchaseLookupEditBuilder.SetDBSetting(dbSetting);
            UserLookupEditBuilder.SetDBSetting(dbSetting);
            CurrencyLookupEditBuilder.SetDBSetting(dbSetting);
            SupplyPurchaseLookupEditBuilder.SetDBSetting(dbSetting);
            PostingAccountGroupLookupEditBuilder.SetDBSetting(dbSetting);
            PaymentMethodLookupEditBuilder.SetDBSetting(dbSetting);
            BankCashPaymentMethodLookupEditBuilder.SetDBSetting(dbSetting);
            DepositPaymentMethodLookupEditBuilder.SetDBSetting(dbSetting);
            NormalAccountLookupEditBuilder.SetDBSetting(dbSetting);
            ExpensesAccountLookupEditBuilder.SetDBSetting(dbSetting);
            CashBookEntryAccountLookupEditBuilder.SetDBSetting(dbSetting);
            JournalEntryAccountLookupEditBuilder.SetDBSetting(dbSetting);
            LedgerAccountLookupEditBuilder.SetDBSetting(dbSetting);
            AllControlAccountLookupEditBuilder.SetDBSetting(dbSetting);
            AllAccountLookupEditBuilder.SetDBSetting(dbSetting);
            StockSetLookupEditBuilder.SetDBSetting(dbSetting);
            JournalTypeLookupEditBuilder.SetDBSetting(dbSetting);
            // Each journal-type variant is its own instance, filtered by the JournalEntryType it
            // was constructed with, so each must be updated separately.
            JournalTypeForARInvoiceDNLookupEditBuilder.SetDBSetting(dbSetting);
            JournalTypeForARCNLookupEditBuilder.SetDBSetting(dbSetting);
            JournalTypeForAPBillDNLookupEditBuilder.SetDBSetting(dbSetting);
            JournalTypeForAPCNLookupEditBuilder.SetDBSetting(dbSetting);
            JournalTypeForJournalEntryOnlyLookupEditBuilder.SetDBSetting(dbSetting);
            JournalTypeForPaymentMethodLookupEditBuilder.SetDBSetting(dbSetting);
            // Each document-number builder is bound at construction to one code string, such as
            // "PV" or "SO". They are distinct instances and each needs the setting.
            CashPaymentDocNoFormatLookupEditBuilder.SetDBSetting(dbSetting);
            CashReceiptDocNoFormatLookupEditBuilder.SetDBSetting(dbSetting);
            JournalEntryDocNoFormatLookupEditBuilder.SetDBSetting(dbSetting);
            QuotationDocNoFormatLookupEditBuilder.SetDBSetting(dbSetting);
            SalesOrderDocNoFormatLookupEditBuilder.SetDBSetting(dbSetting);
            DeliveryOrderDocNoFormatLookupEditBuilder.SetDBSetting(dbSetting);
            InvoiceDocNoFormatLookupEditBuilder.SetDBSetting(dbSetting);
            CashSaleDocNoFormatLookupEditBuilder.SetDBSetting(dbSetting);
            DebitNoteDocNoFormatLookupEditBuilder.SetDBSetting(dbSetting);
            CreditNoteDocNoFormatLookupEditBuilder.SetDBSetting(dbSetting);
            CancelSODocNoFormatLookupEditBuilder.SetDBSetting(dbSetting);
            DeliveryReturnDocNoFormatLookupEditBuilder.SetDBSetting(dbSetting);
            ConsignmentDocNoFormatLookupEditBuilder.SetDBSetting(dbSetting);
            // TaxDocNoFormatLookupEditBuilder is a separate class from
            // DocNoFormatLookupEditBuilder and takes no code string, but it is updated the same
            // way.
            TaxDocNoFormatLookupEditBuilder.SetDBSetting(dbSetting);
            RequestForQuotationDocNoFormatLookupEditBuilder.SetDBSetting(dbSetting);
            PurchaseOrderDocNoFormatLookupEditBuilder.SetDBSetting(dbSetting);
            GoodsReceiveDocNoFormatLookupEditBuilder.SetDBSetting(dbSetting);
            PurchaseInvoiceDocNoFormatLookupEditBuilder.SetDBSetting(dbSetting);
            APDebitNoteDocNoFormatLookupEditBuilder.SetDBSetting(dbSetting);
            CashPurchaseDocNoFormatLookupEditBuilder.SetDBSetting(dbSetting);
            PurchaseReturnDocNoFormatLookupEditBuilder.SetDBSetting(dbSetting);
            CancelPODocNoFormatLookupEditBuilder.SetDBSetting(dbSetting);
            GoodsReturnDocNoFormatLookupEditBuilder.SetDBSetting(dbSetting);
            SupplierConsignmentDocNoFormatLookupEditBuilder.SetDBSetting(dbSetting);
            StockAdjustmentDocNoFormatLookupEditBuilder.SetDBSetting(dbSetting);
            StockAssemblyDocNoFormatLookupEditBuilder.SetDBSetting(dbSetting);
            StockAssemblyOrderDocNoFormatLookupEditBuilder.SetDBSetting(dbSetting);
            StockIssueDocNoFormatLookupEditBuilder.SetDBSetting(dbSetting);
            StockReceiveDocNoFormatLookupEditBuilder.SetDBSetting(dbSetting);
            StockWriteOffDocNoFormatLookupEditBuilder.SetDBSetting(dbSetting);
            StockTransferDocNoFormatLookupEditBuilder.SetDBSetting(dbSetting);
            StockUOMConversionDocNoFormatLookupEditBuilder.SetDBSetting(dbSetting);
            StockUpdateCostDocNoFormatLookupEditBuilder.SetDBSetting(dbSetting);
            CashFlowCategoryLookupEditBuilder.SetDBSetting(dbSetting);
            CNTypeLookupEditBuilder.SetDBSetting(dbSetting);
            DNTypeLookupEditBuilder.SetDBSetting(dbSetting);
            ItemPackageLookupEditBuilder.SetDBSetting(dbSetting);
            // This gift-rule builder is declared after the other document-number builders, so it
            // is updated here in declaration order rather than alongside them.
            GiftRuleDocNoFormatLookupEditBuilder.SetDBSetting(dbSetting);
            GSTCapitalGoodsLookupEditBuilder.SetDBSetting(dbSetting);
            // The receipt and payment withholding tax builders share a class and differ only in
            // the WithholdingTax.WithholdingTaxReceiptPayment value given at construction.
            WithholdingTaxReceiptLookupEditBuilder.SetDBSetting(dbSetting);
            WithholdingTaxPaymentLookupEditBuilder.SetDBSetting(dbSetting);
            TariffLookupEditBuilder.SetDBSetting(dbSetting);
        }

        /// <summary>
        /// Returns the one shared instance for a connection string, creating it on first request.
        /// Instances are keyed by dbSetting.ConnectionString, so two DBSetting objects with the
        /// same connection string get the same builders. Instances are never removed from the
        /// table. A null dbSetting throws before the lock's inner checks can run.
        /// </summary>
        public static DefaultLookupEditBuilder GetOrCreate(DBSetting dbSetting) {
            // The whole check-then-add runs under the table's SyncRoot. Without it, two threads
            // could both miss the key, and the second Add would throw on the duplicate key.
            lock (myHashTable.SyncRoot) {
                if (myHashTable.ContainsKey(dbSetting.ConnectionString)) {
                    DefaultLookupEditBuilder defaultLookupEditBuilder = myHashTable[dbSetting.ConnectionString] as DefaultLookupEditBuilder;
                    // An instance first created from a setting inside a transaction
                    // (TransactionLevel > 0) keeps that setting until a caller arrives with
                    // TransactionLevel 0. Only then is the stored setting swapped for the
                    // non-transactional one. A later transactional caller never replaces a level-0
                    // setting. SetDBSetting passes the new setting to every builder that already
                    // exists. Item builders created after this point get the new setting from their
                    // getters.
                    if (defaultLookupEditBuilder.myDBSetting.TransactionLevel > 0 && dbSetting.TransactionLevel == 0) {
                        defaultLookupEditBuilder.SetDBSetting(dbSetting);
                    }
                    return defaultLookupEditBuilder;
                }
                else {
                    // The constructor pushes dbSetting into every eagerly created builder before
                    // the instance is published in the table.
                    DefaultLookupEditBuilder defaultLookupEditBuilder = new DefaultLookupEditBuilder(dbSetting);
                    myHashTable.Add(dbSetting.ConnectionString, defaultLookupEditBuilder);
                    return defaultLookupEditBuilder;
                }
            }
        }

        /// <summary>
        /// Static, so one table is shared by the whole AppDomain. Keys are connection strings;
        /// values are DefaultLookupEditBuilder instances. Static field initializers run before any
        /// static method, so the table exists before GetOrCreate first uses it, even though it is
        /// declared below.
        /// </summary>
        static System.Collections.Hashtable myHashTable = new System.Collections.Hashtable();
	}
}
