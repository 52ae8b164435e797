/*
 * Supplies the filter selectors, one UCLookupSelector subclass per lookup table, each overriding
 * CreateLookupEditBuilder to hand back the builder for its rows. The builders come three ways: a
 * property of the object XtraUtils.DefaultLookupEditBuilder.GetOrCreate returns for the given
 * dbSetting, a static Create(), or a constructor. Only the GetOrCreate way and the debtor and
 * creditor own lists use the dbSetting argument. UCDebtorSelector, UCCreditorSelector and
 * UCLocationSelector add an Initialize overload that stores flags in fields before calling the
 * base Initialize, and their CreateLookupEditBuilder reads those fields to choose a builder. The
 * project and department selectors also override CreateMultiSelectForm to supply their own dialog.
 */
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.FilterUI
{
    // The filter selectors over one lookup table each (see UCLookupSelector): each names the builder
    // of its table; the multi-select dialog shows the same builder's rows.
    public class UCUserSelector : UCLookupSelector
    {
        /// <summary>
        /// The builder is looked up through GetOrCreate(dbSetting), so the result depends on the
        /// setting passed in. Every selector below that calls GetOrCreate works the same way and
        /// differs only in the property it reads.
        /// </summary>
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            // UserLookupEditBuilder is read from whatever object GetOrCreate returns, so this
            // override creates no builder of its own.
            return XtraUtils.DefaultLookupEditBuilder.GetOrCreate(dbSetting).UserLookupEditBuilder;
        }
    }

    /// <summary>
    /// The selectors from here on that return SomethingLookupEditBuilder.Create() leave the
    /// dbSetting argument unread. Whatever the builder needs comes from Create alone.
    /// </summary>
    public class UCSupplierConsignmentSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            // No dbSetting reaches this builder in this override.
            return SupplierConsignmentLookupEditBuilder.Create();
        }
    }

    public class UCStockUOMConversionSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return StockUOMConversionLookupEditBuilder.Create();
        }
    }

    public class UCStockTransferSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return StockTransferLookupEditBuilder.Create();
        }
    }

    public class UCStockReceiveSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return StockReceiveLookupEditBuilder.Create();
        }
    }

    public class UCStockIssueSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return StockIssueLookupEditBuilder.Create();
        }
    }

    /// <summary>
    /// The stock assembly and assembly order selectors construct their builder with new rather than
    /// calling a Create() factory.
    /// </summary>
    public class UCStockAssemblySelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            // Because of new, each call of this override yields a distinct builder instance.
            return new StockAssemblyLookupEditBuilder();
        }
    }

    public class UCStockAssemblyOrderSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return new StockAssemblyOrderLookupEditBuilder();
        }
    }

    public class UCStockAdjustmentSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return StockAdjustmentLookupEditBuilder.Create();
        }
    }

    public class UCSalesOrderSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return SalesOrderLookupEditBuilder.Create();
        }
    }

    public class UCSalesAgentSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            // Sales agents come from the same per-setting object as users, areas, debtor types and
            // the other GetOrCreate-based selectors.
            return XtraUtils.DefaultLookupEditBuilder.GetOrCreate(dbSetting).SalesAgentLookupEditBuilder;
        }
    }

    public class UCRequestQuotationSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return RequestQuotationLookupEditBuilder.Create();
        }
    }

    public class UCQuotationSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return QuotationLookupEditBuilder.Create();
        }
    }

    public class UCPurchaseReturnSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return PurchaseReturnLookupEditBuilder.Create();
        }
    }

    public class UCJournalEntrySelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return JournalEntryLookupEditBuilder.Create();
        }
    }

    public class UCInvoiceSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return InvoiceLookupEditBuilder.Create();
        }
    }

    public class UCGoodsReturnSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return GoodsReturnLookupEditBuilder.Create();
        }
    }

    public class UCGoodsReceiveSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return GoodsReceiveLookupEditBuilder.Create();
        }
    }

    public class UCDisplayTermSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            // Display terms are read from the per-setting object, not made by a factory.
            return XtraUtils.DefaultLookupEditBuilder.GetOrCreate(dbSetting).DisplayTermLookupEditBuilder;
        }
    }

    public class UCDeliveryReturnSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return DeliveryReturnLookupEditBuilder.Create();
        }
    }

    public class UCDeliveryOrderSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return DeliveryOrderLookupEditBuilder.Create();
        }
    }

    public class UCDebtorTypeSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return XtraUtils.DefaultLookupEditBuilder.GetOrCreate(dbSetting).DebtorTypeLookupEditBuilder;
        }
    }

    public class UCDebtorSelector : UCLookupSelector
    {
        /// <summary>
        /// False by default, so a selector set up only through the base two-argument Initialize
        /// takes the shared debtor builder. Only the four-argument Initialize sets this field to
        /// true, and nothing in the class sets it back.
        /// </summary>
        private bool myOwnList;
        /// <summary>
        /// Read only when myOwnList is true. It is then passed as the first constructor argument of
        /// DebtorLookupEditBuilder.
        /// </summary>
        private bool myShowGroupCompany;
        /// <summary>
        /// Read only when myOwnList is true. It is then passed as the second constructor argument.
        /// </summary>
        private bool myShowActiveOnly;

        /// <summary>
        /// Report criteria pick from a list of their own: with showGroupCompany the group
        /// companies too, with showActiveOnly only the active accounts.
        /// </summary>
        public void Initialize(DBSetting dbSetting, SearchFilter.Filter filter, bool showGroupCompany, bool showActiveOnly)
        {
            // All three fields are assigned before the base Initialize runs, so any
            // CreateLookupEditBuilder call made during or after that call already sees the flags.
            myOwnList = true;
            myShowGroupCompany = showGroupCompany;
            myShowActiveOnly = showActiveOnly;
            Initialize(dbSetting, filter);
        }

        /// <summary>
        /// Chooses between a private builder and the shared one according to myOwnList.
        /// </summary>
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            // With the own list, every call builds a new builder. For example, Initialize(db, f,
            // true, false) leads to new DebtorLookupEditBuilder(true, false).
            if (myOwnList)
            {
                DebtorLookupEditBuilder builder = new DebtorLookupEditBuilder(myShowGroupCompany, myShowActiveOnly);
                // The constructor receives no DBSetting, so the setting is handed over here before
                // the builder is returned.
                builder.SetDBSetting(dbSetting);
                return builder;
            }
            // The two-argument path returns the debtor builder held by the per-setting object.
            return XtraUtils.DefaultLookupEditBuilder.GetOrCreate(dbSetting).DebtorLookupEditBuilder;
        }
    }

    public class UCDebitNoteSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return DebitNoteLookupEditBuilder.Create();
        }
    }

    public class UCCreditorSelector : UCLookupSelector
    {
        /// <summary>
        /// Same scheme as UCDebtorSelector. False until the four-argument Initialize runs, and the
        /// shared creditor builder is used while it stays false.
        /// </summary>
        private bool myOwnList;
        private bool myShowGroupCompany;
        private bool myShowActiveOnly;

        /// <summary>
        /// Report criteria pick from a list of their own: with showGroupCompany the group
        /// companies too, with showActiveOnly only the active accounts.
        /// </summary>
        public void Initialize(DBSetting dbSetting, SearchFilter.Filter filter, bool showGroupCompany, bool showActiveOnly)
        {
            // Flags first, base Initialize second, so the builder chosen afterwards sees the
            // request for an own list.
            myOwnList = true;
            myShowGroupCompany = showGroupCompany;
            myShowActiveOnly = showActiveOnly;
            Initialize(dbSetting, filter);
        }

        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            // For example, Initialize(db, f, false, true) leads to new
            // CreditorLookupEditBuilder(false, true) with SetDBSetting(db) applied. The plain
            // Initialize falls through to the shared CreditorLookupEditBuilder.
            if (myOwnList)
            {
                CreditorLookupEditBuilder builder = new CreditorLookupEditBuilder(myShowGroupCompany, myShowActiveOnly);
                builder.SetDBSetting(dbSetting);
                return builder;
            }
            return XtraUtils.DefaultLookupEditBuilder.GetOrCreate(dbSetting).CreditorLookupEditBuilder;
        }
    }

    public class UCCreditNoteSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return CreditNoteLookupEditBuilder.Create();
        }
    }

    public class UCConsignmentSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return ConsignmentLookupEditBuilder.Create();
        }
    }

    public class UCCashSaleSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return CashSaleLookupEditBuilder.Create();
        }
    }

    public class UCCashPurchaseSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return CashPurchaseLookupEditBuilder.Create();
        }
    }

    /// <summary>
    /// The cash book selector constructs its builder directly and does not read dbSetting.
    /// </summary>
    public class UCCashBookSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return new CashBookLookupEditBuilder();
        }
    }

    public class UCCancelSOSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return CancelSOLookupEditBuilder.Create();
        }
    }

    public class UCCancelPOSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return CancelPOLookupEditBuilder.Create();
        }
    }

    /// <summary>
    /// Areas and shipping methods are looked up per setting, like users.
    /// </summary>
    public class UCAreaSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return XtraUtils.DefaultLookupEditBuilder.GetOrCreate(dbSetting).AreaLookupEditBuilder;
        }
    }

    /// <summary>
    /// Unlike UCSalesTaxTypeSelector and UCPurchaseTaxTypeSelector, which read per-setting
    /// properties, this selector constructs a TaxTypeLookupEditBuilder of its own on each call.
    /// </summary>
    public class UCTaxTypeSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return new TaxTypeLookupEditBuilder();
        }
    }

    public class UCShippingMethodSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return XtraUtils.DefaultLookupEditBuilder.GetOrCreate(dbSetting).ShippingMethodLookupEditBuilder;
        }
    }

    /// <summary>
    /// The journal entry account search builds a new builder each time. The cash book entry account
    /// search just below reads the per-setting object instead.
    /// </summary>
    public class UCJournalEntrySearchAccountSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return new JournalEntrySearchAccountLookupEditBuilder();
        }
    }

    public class UCCashBookEntrySearchAccountSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            // CashBookEntryAccountLookupEditBuilder comes from GetOrCreate(dbSetting), so it
            // depends on the setting passed in.
            return XtraUtils.DefaultLookupEditBuilder.GetOrCreate(dbSetting).CashBookEntryAccountLookupEditBuilder;
        }
    }

    /// <summary>
    /// Each AR and AP selector from here to the AP debit note one constructs its builder with new,
    /// without the dbSetting.
    /// </summary>
    public class UCARRefundSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return new ARRefundLookupEditBuilder();
        }
    }

    public class UCARPaymentSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return new ARPaymentLookupEditBuilder();
        }
    }

    public class UCARInvoiceSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return new ARInvoiceLookupEditBuilder();
        }
    }

    public class UCARDepositSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return new ARDepositLookupEditBuilder();
        }
    }

    public class UCARDNSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return new ARDNLookupEditBuilder();
        }
    }

    public class UCARCNSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return new ARCNLookupEditBuilder();
        }
    }

    public class UCARAPContraSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return new ARAPContraLookupEditBuilder();
        }
    }

    public class UCAPRefundSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return new APRefundLookupEditBuilder();
        }
    }

    public class UCAPPaymentSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return new APPaymentLookupEditBuilder();
        }
    }

    public class UCAPInvoiceSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return new APInvoiceLookupEditBuilder();
        }
    }

    public class UCAPDNSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return new APDNLookupEditBuilder();
        }
    }

    public class UCJournalTypeSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            // Journal types are looked up per setting, like the other GetOrCreate-based selectors.
            return XtraUtils.DefaultLookupEditBuilder.GetOrCreate(dbSetting).JournalTypeLookupEditBuilder;
        }
    }

    /// <summary>All projects, picked in the project tree dialog.</summary>
    public class UCAllProjectsSelector : UCLookupSelector
    {
        /// <summary>
        /// The lookup rows come from the per-setting AllProjectsLookupEditBuilder.
        /// </summary>
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return XtraUtils.DefaultLookupEditBuilder.GetOrCreate(dbSetting).AllProjectsLookupEditBuilder;
        }

        /// <summary>
        /// Replaces the base multi-select dialog with FormMultiSelectAllProjects, built from this
        /// selector's myDBSetting and myFilter fields.
        /// </summary>
        protected override Form CreateMultiSelectForm()
        {
            return new FormMultiSelectAllProjects(myDBSetting, myFilter);
        }
    }

    /// <summary>All departments, picked in the department tree dialog.</summary>
    public class UCAllDepartmentsSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return XtraUtils.DefaultLookupEditBuilder.GetOrCreate(dbSetting).AllDepartmentsLookupEditBuilder;
        }

        /// <summary>
        /// Replaces the base multi-select dialog with FormMultiSelectAllDepartments, built from
        /// this selector's myDBSetting and myFilter fields.
        /// </summary>
        protected override Form CreateMultiSelectForm()
        {
            return new FormMultiSelectAllDepartments(myDBSetting, myFilter);
        }
    }

    /// <summary>
    /// Locations: the active ones, or with showAllLocations every location (as the advanced
    /// search asks).
    /// </summary>
    public class UCLocationSelector : UCLookupSelector
    {
        /// <summary>
        /// False unless the three-argument Initialize passed true. The plain base Initialize leaves
        /// it false.
        /// </summary>
        private bool myShowAllLocations;

        /// <summary>
        /// Which locations the selector is for (item, sales, purchase, or both).
        /// </summary>
        public UCLocationType LocationType { get; set; }

        /// <summary>
        /// Stores the flag before the base Initialize runs, so the builder chosen afterwards
        /// reflects it.
        /// </summary>
        public void Initialize(DBSetting dbSetting, SearchFilter.Filter filter, bool showAllLocations)
        {
            myShowAllLocations = showAllLocations;
            Initialize(dbSetting, filter);
        }

        /// <summary>
        /// For example, Initialize(db, f, true) selects AllLocationsLookupEditBuilder.
        /// Initialize(db, f, false), or the base two-argument Initialize, selects
        /// LocationLookupEditBuilder.
        /// </summary>
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            if (myShowAllLocations)
                return XtraUtils.DefaultLookupEditBuilder.GetOrCreate(dbSetting).AllLocationsLookupEditBuilder;
            return XtraUtils.DefaultLookupEditBuilder.GetOrCreate(dbSetting).LocationLookupEditBuilder;
        }
    }
}
