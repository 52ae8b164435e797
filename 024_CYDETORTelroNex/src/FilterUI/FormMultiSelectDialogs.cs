using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.FilterUI
{
    // The multi-select dialogs of the filter selectors: each shows the rows of the builder its
    // selector's From/To lookups use (see FormMultiSelectLookup).
    public class FormMultiSelectAPCN : FormMultiSelectLookup
    {
        /// <summary>
        /// Builders come three ways: a new instance per dialog, a Create() factory, or the one
        /// GetOrCreate keeps per DBSetting. The base only reads the builder and copies its table,
        /// so the Check column never reaches a builder other controls share.
        /// </summary>
        public FormMultiSelectAPCN(DBSetting dbSetting, Filter filter)
            : base(dbSetting, filter, new APCNLookupEditBuilder())
        {
        }
    }

    public class FormMultiSelectAPDeposit : FormMultiSelectLookup
    {
        public FormMultiSelectAPDeposit(DBSetting dbSetting, Filter filter)
            : base(dbSetting, filter, new APDepositLookupEditBuilder())
        {
        }
    }

    public class FormMultiSelectBonusPointAdjustment : FormMultiSelectLookup
    {
        /// <summary>
        /// Create() stands in for a constructor here; the dialog keeps no reference to the builder
        /// once the base constructor returns.
        /// </summary>
        public FormMultiSelectBonusPointAdjustment(DBSetting dbSetting, Filter filter)
            : base(dbSetting, filter, BonusPointAdjustmentLookupEditBuilder.Create())
        {
        }
    }

    public class FormMultiSelectBonusPointRedemption : FormMultiSelectLookup
    {
        public FormMultiSelectBonusPointRedemption(DBSetting dbSetting, Filter filter)
            : base(dbSetting, filter, BonusPointRedemptionLookupEditBuilder.Create())
        {
        }
    }

    public class FormMultiSelectCreditorType : FormMultiSelectLookup
    {
        /// <summary>
        /// The builder comes from the set GetOrCreate keeps for dbSetting, and the same dbSetting
        /// is passed to the base, which builds both the editor and the table with it.
        /// </summary>
        public FormMultiSelectCreditorType(DBSetting dbSetting, Filter filter)
            : base(dbSetting, filter, XtraUtils.DefaultLookupEditBuilder.GetOrCreate(dbSetting).CreditorTypeLookupEditBuilder)
        {
        }
    }

    public class FormMultiSelectCurrency : FormMultiSelectLookup
    {
        public FormMultiSelectCurrency(DBSetting dbSetting, Filter filter)
            : base(dbSetting, filter, XtraUtils.DefaultLookupEditBuilder.GetOrCreate(dbSetting).CurrencyLookupEditBuilder)
        {
        }
    }

    public class FormMultiSelectDepartment : FormMultiSelectLookup
    {
        public FormMultiSelectDepartment(DBSetting dbSetting, Filter filter)
            : base(dbSetting, filter, XtraUtils.DefaultLookupEditBuilder.GetOrCreate(dbSetting).DepartmentLookupEditBuilder)
        {
        }
    }

    public class FormMultiSelectGSTCapitalGoods : FormMultiSelectLookup
    {
        public FormMultiSelectGSTCapitalGoods(DBSetting dbSetting, Filter filter)
            : base(dbSetting, filter, XtraUtils.DefaultLookupEditBuilder.GetOrCreate(dbSetting).GSTCapitalGoodsLookupEditBuilder)
        {
        }
    }

    public class FormMultiSelectItem : FormMultiSelectLookup
    {
        /// <summary>
        /// The rows are those of ItemSelectorLookupEditBuilder, the builder the item selector's
        /// lookups use; OK stores each ticked row's ValueMember as text.
        /// </summary>
        public FormMultiSelectItem(DBSetting dbSetting, Filter filter)
            : base(dbSetting, filter, XtraUtils.DefaultLookupEditBuilder.GetOrCreate(dbSetting).ItemSelectorLookupEditBuilder)
        {
        }
    }

    public class FormMultiSelectItemGroup : FormMultiSelectLookup
    {
        public FormMultiSelectItemGroup(DBSetting dbSetting, Filter filter)
            : base(dbSetting, filter, XtraUtils.DefaultLookupEditBuilder.GetOrCreate(dbSetting).ItemGroupLookupEditBuilder)
        {
        }
    }

    public class FormMultiSelectItemType : FormMultiSelectLookup
    {
        public FormMultiSelectItemType(DBSetting dbSetting, Filter filter)
            : base(dbSetting, filter, XtraUtils.DefaultLookupEditBuilder.GetOrCreate(dbSetting).ItemTypeLookupEditBuilder)
        {
        }
    }

    public class FormMultiSelectPaymentMethod : FormMultiSelectLookup
    {
        /// <summary>
        /// filter is cleared and refilled with the ticked keys on OK; Cancel leaves it unchanged.
        /// </summary>
        public FormMultiSelectPaymentMethod(DBSetting dbSetting, Filter filter)
            : base(dbSetting, filter, new PaymentMethodLookupEditBuilder())
        {
        }
    }

    public class FormMultiSelectPriceCategory : FormMultiSelectLookup
    {
        public FormMultiSelectPriceCategory(DBSetting dbSetting, Filter filter)
            : base(dbSetting, filter, XtraUtils.DefaultLookupEditBuilder.GetOrCreate(dbSetting).PriceCategoryLookupEditBuilder)
        {
        }
    }

    public class FormMultiSelectProject : FormMultiSelectLookup
    {
        public FormMultiSelectProject(DBSetting dbSetting, Filter filter)
            : base(dbSetting, filter, XtraUtils.DefaultLookupEditBuilder.GetOrCreate(dbSetting).ProjectLookupEditBuilder)
        {
        }
    }

    public class FormMultiSelectPurchaseAgent : FormMultiSelectLookup
    {
        public FormMultiSelectPurchaseAgent(DBSetting dbSetting, Filter filter)
            : base(dbSetting, filter, XtraUtils.DefaultLookupEditBuilder.GetOrCreate(dbSetting).PurchaseAgentLookupEditBuilder)
        {
        }
    }

    public class FormMultiSelectPurchaseInvoice : FormMultiSelectLookup
    {
        public FormMultiSelectPurchaseInvoice(DBSetting dbSetting, Filter filter)
            : base(dbSetting, filter, PurchaseInvoiceLookupEditBuilder.Create())
        {
        }
    }

    public class FormMultiSelectPurchaseOrder : FormMultiSelectLookup
    {
        public FormMultiSelectPurchaseOrder(DBSetting dbSetting, Filter filter)
            : base(dbSetting, filter, PurchaseOrderLookupEditBuilder.Create())
        {
        }
    }

    public class FormMultiSelectStockWriteOff : FormMultiSelectLookup
    {
        public FormMultiSelectStockWriteOff(DBSetting dbSetting, Filter filter)
            : base(dbSetting, filter, StockWriteOffLookupEditBuilder.Create())
        {
        }
    }

    public class FormMultiSelectUpdateStockCost : FormMultiSelectLookup
    {
        public FormMultiSelectUpdateStockCost(DBSetting dbSetting, Filter filter)
            : base(dbSetting, filter, UpdateStockCostLookupEditBuilder.Create())
        {
        }
    }

}
