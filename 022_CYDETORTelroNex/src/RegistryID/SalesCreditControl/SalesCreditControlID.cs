namespace CYDETOR.TelroNex.RegistryID.SalesCreditControl {
    /// <summary>
    /// Credit Control: 包括未结算的销货订单
    /// </summary>
    public class IncludeOutstandingSO : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            // Sales credit keys are 528 to 530, which is 16 below the purchase ones. All three
            // default to true, so outstanding orders, deliveries and cheques count unless switched
            // off.
            myID = 528;
            myDefaultValue = true;
        }
    }

    /// <summary>
    /// Credit Control: 包括未开发票的送货单
    /// </summary>
    public class IncludeOutstandingDO : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 529;
            myDefaultValue = true;
        }
    }

    /// <summary>
    /// Credit Control: 包括顾客期票
    /// </summary>
    public class IncludePDCheque : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 530;
            myDefaultValue = true;
        }
    }
}
