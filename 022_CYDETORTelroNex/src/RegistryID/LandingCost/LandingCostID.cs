/*
 * Declares landing cost settings as BaseRegistryID subclasses whose Init assigns an ID and a
 * default.
 */
using System;

namespace CYDETOR.TelroNex.RegistryID.LandingCost {
    /// <summary>
    /// 启动con庫
    /// </summary>
    [Obsolete("It is controlled by ModuleController now.")]
    public class EnableLandingCost : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 2212;
            myDefaultValue = false;
        }
    }

    /// <summary>
    /// 設定con庫乓率
    /// </summary>
    public class LandingCostMethod : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 2215;
            // The default is the string "0", not the number 0.
            myDefaultValue = "0";
        }
    }
}
