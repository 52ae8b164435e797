namespace CYDETOR.TelroNex.RegistryID.AutoPriceID {
    /// <summary>
    /// 在 送货单 中, 若没有指定单价, 自动取得产品上次/标准单价的第一个(见 UseLastPriceFirst 设定) 
    /// </summary>
    public class ApplyAutoPriceOnDetailItemFromDO : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            // This applies only to delivery order lines with no price given. Whether the last or
            // the standard price is tried first follows UseLastPriceFirst (20736).
            myID = 20816;
            myDefaultValue = false;
        }
    }

    /// <summary>
    /// 使用产品标准单价或上次单价第一个单价
    /// </summary>
    public class UseLastPriceFirst : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 20736;
            myDefaultValue = true;
        }
    }

    /// <summary>
    /// 根据汇率自动转换港元价
    /// </summary>
    public class AutoConvertPriceBasedOnCurrencyRate : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 20737;
            myDefaultValue = false;
        }
    }

    /// <summary>
    /// 更新产品价格选项
    /// 0=Prompt
    /// 1=Yes
    /// 2=No
    /// </summary>
    public class UpdateItemPriceOption : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 20738;
            myDefaultValue = 3;
        }
    }

    /// <summary>
    /// 更新产品价格选项，若用户选择比原先价格较低的价格选项时
    /// 0=Prompt
    /// 1=Yes
    /// 2=No
    /// </summary>
    public class UpdateItemPriceConfirmationOption : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            // Default 0 means Prompt, so choosing a lower price asks before the item price is
            // updated.
            myID = 20739;
            myDefaultValue = 0;
        }
    }
}
