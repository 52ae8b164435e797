/*
 * Declares account-book and licensing settings, each a BaseRegistryID subclass whose Init override
 * assigns a numeric key to myID and a starting value to myDefaultValue. The classes keep no other
 * state and call nothing else, so each one is only a pairing of an ID with a default. IDs here run
 * from 128 to 151, and no two classes share one. The default literals are int, string or bool
 * according to what each setting holds.
 */
using CYDETOR.Data;

namespace CYDETOR.TelroNex.RegistryID.AccountBookControl {
    /// <summary>
    /// 本月已试用的交易数量
    /// </summary>
    public class TransactionCount : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            // The ID is the only thing that tells these classes' keys apart, so a new class in
            // this file must take a number not already used here.
            myID = 128;
            // The int literal 0 means no transactions have been counted yet this month.
            myDefaultValue = 0;
        }
    }

    /// <summary>
    /// 注册码
    /// </summary>
    public class RegistrationCode : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 129;
            // Every string setting in this file (IDs 129 to 134, 146 and 149) defaults to the
            // empty string rather than null.
            myDefaultValue = "";
        }
    }

    /// <summary>
    /// 产品代码
    /// </summary>
    public class ProductID : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 130;
            myDefaultValue = "";
        }
    }

    /// <summary>
    /// 经销商代码
    /// </summary>
    public class DealerCode : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 131;
            myDefaultValue = "";
        }
    }
    /// <summary>
    /// 经销商名字
    /// </summary>
    public class DealerName : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 132;
            myDefaultValue = "";
        }
    }
    /// <summary>
    /// 经销商电话
    /// </summary>
    public class DealerPhone : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 133;
            myDefaultValue = "";
        }
    }

    /// <summary>
    /// 经销商传真
    /// </summary>
    public class DealerFax : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 134;
            myDefaultValue = "";
        }
    }

    /// <summary>
    /// 网络版用户数
    /// </summary>
    public class NetworkUsers : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 135;
            // NetworkUsers is the only user count here that defaults to 1; the Internet and
            // level-specific counts (IDs 136, 138 to 141, 150 and 151) all default to 0.
            myDefaultValue = 1;
        }
    }

    /// <summary>
    /// 互联网版用户数
    /// </summary>
    public class InternetUsers : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 136;
            myDefaultValue = 0;
        }
    }

    /// <summary>
    /// 额外帐本数
    /// </summary>
    public class PAProfiles : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 137;
            myDefaultValue = 0;
        }
    }

    /// <summary>
    /// Level 1 网络版用户数
    /// </summary>
    public class Network1Users : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 138;
            myDefaultValue = 0;
        }
    }
    
    /// <summary>
    /// Lever 3 网络版用户数
    /// </summary>
    public class Network3Users : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 139;
            myDefaultValue = 0;
        }
    }

    /// <summary>
    /// Level 1 互联网版用户数
    /// </summary>
    public class Internet1Users : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 140;
            myDefaultValue = 0;
        }
    }

    /// <summary>
    /// Level 3 互联网版用户数
    /// </summary>
    public class Internet3Users : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 141;
            myDefaultValue = 0;
        }
    }
    
    /// <summary>
    /// 经销商允许使用注册码
    /// </summary>
    public class AllowRegisterByCode : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 142;
            // AllowRegisterByCode and BlockDelete are the only bool settings in this file, and
            // both default to false.
            myDefaultValue = false;
        }
    }
    
    /// <summary>
    /// 阻挡 Testing license 帐本的删除
    /// </summary>
    public class BlockDelete : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 144;
            myDefaultValue = false;
        }
    }

    /// <summary>
    /// 授权方法
    /// 0. 自由
    /// 1. 需要在线激活码
    /// </summary>
    public class LicenseControlType : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 145;
            // 0 is the first mode in the summary, the one that needs no online activation code.
            myDefaultValue = 0;
        }
    }

    /// <summary>
    /// 在线激活单号
    /// </summary>
    public class OnlineTicketID : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 146;
            myDefaultValue = "";
        }
    }

    /// <summary>
    /// 画面上显示还有多少周该 License 才过期
    /// </summary>
    public class NoOfExpiredWeeks : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 147;
            // Weeks and months to expiry sit under separate IDs, 147 and 148, and both start at 0.
            myDefaultValue = 0;
        }
    }

    /// <summary>
    /// 画面上显示还有多少月该 License 才过期
    /// </summary>
    public class NoOfExpiredMonths : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 148;
            myDefaultValue = 0;
        }
    }

    /// <summary>
    /// 软件版本
    /// 如 Pan-China 版本  ':ENG-PC'  :CHT-PC'
    /// Pan-Asia 版本  ':ENG-PA'   :CHS-PA'  : CHT-PA'
    /// </summary>
    public class ApplicationEdition : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            // Edition codes such as ':CHS-PA' are strings, so the default is the empty string
            // rather than one of the codes.
            myID = 149;
            myDefaultValue = "";
        }
    }

    /// <summary>
    /// Account Level 1 网络版用户数
    /// </summary>
    public class Network1UsersForAccount : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            // The account and stock level-1 counts have their own IDs, 150 and 151, separate from
            // the general Network1Users count at 138, and all three default to 0.
            myID = 150;
            myDefaultValue = 0;
        }
    }

    /// <summary>
    /// Stock Level 1 网络版用户数
    /// </summary>
    public class Network1UsersForStock : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 151;
            myDefaultValue = 0;
        }
    }
}
