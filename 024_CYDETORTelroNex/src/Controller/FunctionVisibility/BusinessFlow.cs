/*
 * Decides which business-flow screens appear. Each method combines an access-right check through
 * the base class's CanShow with module switches from myModuleController and the stock network user
 * test. Each screen needs its own right string plus its enabled processing module. The menu itself
 * needs only a module and the user type, so it can show even when every item under it is hidden.
 */
namespace CYDETOR.TelroNex.Controller.FunctionVisibility
{
    using CYDETOR.Data;

    public class BusinessFlow : BaseFunctionVisibility
    {
        public BusinessFlow(DBSetting dbSetting) : base(dbSetting)
        {
        }

        public bool IsAssemblyOrderProcessingVisible()
        {
            return (base.CanShow("BFLOW_AOP_SHOW") && (base.myModuleController.AssemblyOrderProcessing.Enable && base.IsStockNetworkUserType()));
        }

        public bool IsAssemblyOrderRequestProcessingVisible()
        {
            return (base.CanShow("BFLOW_AORP_SHOW") && (base.myModuleController.AssemblyOrderProcessing.Enable && base.IsStockNetworkUserType()));
        }

        public bool IsAssemblyRequestProcessingVisible()
        {
            return (base.CanShow("BFLOW_ARP_SHOW") && (base.myModuleController.AssemblyOrderProcessing.Enable && base.IsStockNetworkUserType()));
        }

        /// <summary>
        /// No access-right string is checked here: either processing module enabled, plus a stock
        /// network user, is enough to show the menu.
        /// </summary>
        public bool IsBusinessFlowMenuVisible()
        {
            return ((base.myModuleController.SalesOrderProcessing.Enable || base.myModuleController.AssemblyOrderProcessing.Enable) && base.IsStockNetworkUserType());
        }

        public bool IsDeliveryRequestProcessingVisible()
        {
            return (base.CanShow("BFLOW_DRP_SHOW") && (base.myModuleController.SalesOrderProcessing.Enable && base.IsStockNetworkUserType()));
        }

        public bool IsPurchaseRequestProcessingVisible()
        {
            return (base.CanShow("BFLOW_PRP_SHOW") && (base.myModuleController.SalesOrderProcessing.Enable && base.IsStockNetworkUserType()));
        }

        public bool IsSalesOrderProcessingVisible()
        {
            return (base.CanShow("BFLOW_SOP_SHOW") && (base.myModuleController.SalesOrderProcessing.Enable && base.IsStockNetworkUserType()));
        }
    }
}
