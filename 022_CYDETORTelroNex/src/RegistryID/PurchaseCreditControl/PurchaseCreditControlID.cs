/*
 * Declares purchase credit-control settings as BaseRegistryID subclasses, each setting a numeric
 * ID and a default in Init.
 */
namespace CYDETOR.TelroNex.RegistryID.PurchaseCreditControl {
    /// <summary>
    /// Credit Control: 包括未结算的采购订单
    /// </summary>
    public class IncludeOutstandingPO : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 544;
            // All three inclusion switches here default to true, so outstanding orders, uninvoiced
            // receipts and post-dated cheques are all included in supplier credit control by
            // default.
            myDefaultValue = true;
        }
    }

    /// <summary>
    /// Credit Control: 包括未开发票的进货单
    /// </summary>
    public class IncludeOutstandingGR : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 545;
            myDefaultValue = true;
        }
    }

    /// <summary>
    /// Credit Control: 包括供货商期票
    /// </summary>
    public class IncludePDCheque : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 546;
            myDefaultValue = true;
        }
    }
}
