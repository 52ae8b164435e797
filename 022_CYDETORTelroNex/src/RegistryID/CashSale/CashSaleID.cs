using CYDETOR.Data;

namespace CYDETOR.TelroNex.RegistryID.CashSale {
    /// <summary>
    /// 现金销售单: 默认顾客编号
    /// </summary>
    public class DefaultDebtorCodeInCashSale : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 256;
            myDefaultValue = "";
        }
    }

    /// <summary>
    /// 现金销售单: 保存后打印现金销货单
    /// </summary>
    public class PreviewCashSaleAfterSave : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 257;
            myDefaultValue = true;
        }
    }

    /// <summary>
    /// 现金销售单: 键入现金后，启动现金柜
    /// </summary>
    public class KickDrawerAfterEnterCashPayment : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            // Off by default, so the drawer named by CashDrawerDeviceName (259) is not opened on
            // cash entry unless this is turned on.
            myID = 258;
            myDefaultValue = false;
        }
    }

    /// <summary>
    /// 现金销售单: 启动现金柜设备名称
    /// </summary>
    public class CashDrawerDeviceName : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 259;
            // The device name defaults to the literal "CashDrawer1" and is stored as text.
            myDefaultValue = "CashDrawer1";
        }
    }

    /// <summary>
    /// 现金销售单: 否瓠　ig Net Amount
    /// </summary>
    public class ShowBigNetTotal : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 260;
            myDefaultValue = true;
        }
    }

    /// <summary>
    /// 现金销售单: 允许赊销
    /// </summary>
    public class AllowCreditSale : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 261;
            myDefaultValue = true;
        }
    }

    /// <summary>
    /// 现金销售单: 信用卡付费时总是关闭焦点于 Last Four Digits 框
    /// </summary>
    public class AlwaysFocusOnFirstControlInCreditCardPaymentWindow : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 262;
            myDefaultValue = false;
        }
    }

    /// <summary>
    /// 现金销售单: 作赊销时检查顾客信用控制
    /// </summary>
    public class CheckCreditControlInCashSale : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            // This applies only to credit sales, which AllowCreditSale (261) permits by default.
            // Both default to true, so customer credit is checked from the start.
            myID = 263;
            myDefaultValue = true;
        }
    }

}
