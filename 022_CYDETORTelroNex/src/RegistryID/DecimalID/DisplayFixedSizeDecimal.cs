namespace CYDETOR.TelroNex.RegistryID.DecimalID {
    /// <summary>
    /// 交易中，数量保持显示 x 位小数
    /// </summary>
    public class DisplayFixedSizeQuantityDecimal : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            // The ID is the key this flag is stored under. Decimal display flags use consecutive
            // IDs 2060 to 2068, so a new flag needs an ID outside that run.
            myID = 2060;
            myDefaultValue = false;
        }    }

    /// <summary>
    /// 交易中，单位售价保持显示 x 位小数
    /// </summary>
    public class DisplayFixedSizeSalesPriceDecimal : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            // Only the unit sales price and unit purchase price flags default to true. Quantity,
            // cost, percentage, rate, weight, volume and member point flags default to false.
            myID = 2061;
            myDefaultValue = true;
        }
    }

    /// <summary>
    /// 交易中，单位进货价保持显示 x 位小数
    /// </summary>
    public class DisplayFixedSizePurchasePriceDecimal : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 2062;
            myDefaultValue = true;
        }
    }

    /// <summary>
    /// 交易中，单位成本保持显示 x 位小数
    /// </summary>
    public class DisplayFixedSizeCostDecimal : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 2063;
            myDefaultValue = false;
        }
    }

    /// <summary>
    /// 交易中，百分比保持显示 x 位小数
    /// </summary>
    public class DisplayFixedSizePercentageDecimal : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 2064;
            myDefaultValue = false;
        }
    }

    /// <summary>
    /// 交易中，汇率保持显示 x 位小数
    /// </summary>
    public class DisplayFixedSizeCurrencyRateDecimal : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 2065;
            myDefaultValue = false;
        }
    }

    /// <summary>
    /// 交易中，重量保持显示 x 位小数
    /// </summary>
    public class DisplayFixedSizeWeightDecimal : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 2066;
            myDefaultValue = false;
        }
    }

    /// <summary>
    /// 交易中，体积保持显示 x 位小数
    /// </summary>
    public class DisplayFixedSizeVolumeDecimal : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 2067;
            myDefaultValue = false;
        }
    }

    /// <summary>
    /// 交易中，会员积分保持显示 x 位小数
    /// </summary>
    public class DisplayFixedSizeMemberPointDecimal : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 2068;
            myDefaultValue = false;
        }
    }
}
