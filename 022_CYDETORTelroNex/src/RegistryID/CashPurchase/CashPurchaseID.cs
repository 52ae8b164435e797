/*
 * Declares cash purchase settings as BaseRegistryID subclasses whose Init sets a numeric ID and a
 * default value.
 */
using CYDETOR.Data;

namespace CYDETOR.TelroNex.RegistryID.CashPurchase {
    /// <summary>
    /// 现金采购单: 默认供货商编号
    /// </summary>
    public class DefaultCreditorCodeInCashPurchase : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 512;
            myDefaultValue = "";
        }
    }

    /// <summary>
    /// 现金采购单: 允许赊购
    /// </summary>
    public class AllowCreditPurchase : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 517;
            // Both credit switches in this file default to true, so credit purchases, and the
            // supplier credit check on them, start enabled.
            myDefaultValue = true;
        }
    }

    /// <summary>
    /// 现金采购单: 作赊购时检查供货商信用控制
    /// </summary>
    public class CheckCreditControlInCashPurchase : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 518;
            myDefaultValue = true;
        }
    }
}
