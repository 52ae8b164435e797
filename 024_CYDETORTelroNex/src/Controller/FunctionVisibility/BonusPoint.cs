/*
 * Decides the visibility of the bonus point, member, member type and race screens. These are
 * stock-side functions, so each check ends in IsStockNetworkUserType, which admits only StockOnly
 * or Full users. Either the BonusPoint or the POS module unlocks them, except redemption.
 */
using CYDETOR.Data;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.Controller.FunctionVisibility
{
    public class BonusPoint:BaseFunctionVisibility
    {
        public BonusPoint(DBSetting dbSetting) :            base(dbSetting)
        {
        }

        public bool IsBonusPointMenuVisible()
        {
            // The menu ignores access rights and depends only on the licence and the user type.
            return (myModuleController.BonusPoint.Enable || myModuleController.POS.Enable) && this.IsStockNetworkUserType();  
        }

       

        public bool IsBonusPointAdjustmentVisible()
        {
            // The access right is checked first. Without it, or without BonusPoint or POS
            // licensed, the method returns false.
            if (CanShow("INV_BP_ADJ_SHOW"))
            {
                if (myModuleController.BonusPoint.Enable || myModuleController.POS.Enable)
                    return this.IsStockNetworkUserType();
            }
            return false;
        }

        public bool IsBonusPointTransactionVisible()
        {
            if (CanShow("INV_BP_TRANS_LISTING_SHOW"))
            {
                if (myModuleController.BonusPoint.Enable || myModuleController.POS.Enable)
                    return this.IsStockNetworkUserType();
            }
            return false;
        }

        public bool IsBonusPointRedemptionVisible()
        {
            // Redemption requires the BonusPoint module itself, so a POS licence alone leaves it
            // hidden.
            return CanShow("INV_BP_RD_SHOW") && myModuleController.BonusPoint.Enable && this.IsStockNetworkUserType();
        }

        public bool IsMemberVisible()
        {
            // Member master data uses GM command IDs but still follows the bonus-point licence
            // rule.
            if (CanShow("GM_MEMBER_SHOW"))
            {
                if (myModuleController.BonusPoint.Enable || myModuleController.POS.Enable)
                    return this.IsStockNetworkUserType();
            }
            return false;
        }

        public bool IsMemberTypeVisible()
        {
            if (CanShow("GM_MEMBERTYPE_SHOW"))
            {
                if (myModuleController.BonusPoint.Enable || myModuleController.POS.Enable)
                    return this.IsStockNetworkUserType();
            }
            return false;
        }

        public bool IsRaceVisible()
        {
            if (CanShow("GM_RACE_SHOW"))
            {
                if (myModuleController.BonusPoint.Enable || myModuleController.POS.Enable)
                    return this.IsStockNetworkUserType();
            }
            return false;
        }
    }
}
