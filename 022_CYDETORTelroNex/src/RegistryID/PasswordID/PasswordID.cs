namespace CYDETOR.TelroNex.RegistryID.PasswordID {
    /// <summary>
    /// 保护在报价单的登录密码
    /// </summary>
    public class QTPassword : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            // Password IDs are written in hex: 0x330 to 0x339 is 816 to 825 in decimal. There is
            // one per document type, in the order QT, SO, DO, IV, CS, PO, GR, PI, CP, PR. A new
            // password key must not reuse a value in this block.
            myID = 0x330;
            myDefaultValue = "";
        }
    }

    /// <summary>
    /// 保护在订货单的登录密码
    /// </summary>
    public class SOPassword : CYDETOR.Data.BaseRegistryID, CYDETOR.Data.IRegistryID {

        protected override void Init() {
            // Unlike the other password keys, this class also lists CYDETOR.Data.IRegistryID. It
            // still sets its ID and default through Init, the same way as the rest.
            myID = 0x331;
            myDefaultValue = "";
        }
    }

    /// <summary>
    /// 保护在送货单的登录密码
    /// </summary>
    public class DOPassword : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 0x332;
            myDefaultValue = "";
        }
    }

    /// <summary>
    /// 保护在发票的登录密码
    /// </summary>
    public class IVPassword : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 0x333;
            myDefaultValue = "";
        }
    }

    /// <summary>
    /// 保护在现金销售的登录密码
    /// </summary>
    public class CSPassword : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 0x334;
            myDefaultValue = "";
        }
    }

    /// <summary>
    /// 保护在采购单的登录密码
    /// </summary>
    public class POPassword : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 0x335;
            myDefaultValue = "";
        }
    }

    /// <summary>
    /// 保护在进货单的登录密码
    /// </summary>
    public class GRPassword : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 0x336;
            myDefaultValue = "";
        }
    }

    /// <summary>
    /// 保护在采购发票的登录密码
    /// </summary>
    public class PIPassword : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 0x337;
            myDefaultValue = "";
        }
    }

    /// <summary>
    /// 保护在现金采购的登录密码
    /// </summary>
    public class CPPassword : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 0x338;
            myDefaultValue = "";
        }
    }

    /// <summary>
    /// 保护在采购退货的登录密码
    /// </summary>
    public class PRPassword : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 0x339;
            myDefaultValue = "";
        }
    }


}
