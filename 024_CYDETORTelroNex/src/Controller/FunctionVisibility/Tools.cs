/*
 * Reports whether each tools-menu function should appear. Several functions depend only on a
 * CanShow right string, such as backup, restore, audit trail and options. Others add module
 * switches, the express-edition flag or the stock network user test from the base class. Some
 * check no right at all and follow the modules alone, and the Pocket menu is derived from two
 * other methods.
 */
namespace CYDETOR.TelroNex.Controller.FunctionVisibility
{
    using CYDETOR.TelroNex;
    using CYDETOR.Data;

    public class Tools : BaseFunctionVisibility
    {
        public Tools(DBSetting dbSetting) : base(dbSetting)
        {
        }

        public bool IsAccountBookRegistrationVisible()
        {
            return base.CanShow("TOOLS_REGISTRATION_SHOW");
        }

        public bool IsActivityStreamVisible()
        {
            return ((base.CanShow("TOOLS_ACTSTREAM_SHOW") && !base.myModuleController.ExpressEdition.Has) && base.myModuleController.ActivityStream.Enable);
        }

        public bool IsAuditTrailVisible()
        {
            return base.CanShow("TOOLS_AUDITTRAIL_SHOW");
        }

        public bool IsBackupVisible()
        {
            return base.CanShow("TOOLS_BACKUP_SHOW");
        }

        public bool IsChangeAccNoVisible()
        {
            // No right string is checked; any one of the accounting or trading modules, including
            // POSAccount, shows this tool.
            return ((base.myModuleController.GL.Enable || base.myModuleController.AR.Enable) || (base.myModuleController.AP.Enable || base.myModuleController.Sales.Enable) || base.myModuleController.Purchase.Enable || base.myModuleController.POSAccount.Enable);
        }

        public bool IsChangeBranchVisible()
        {
            // Same as the account-number change minus GL, so a GL-only setup hides the branch
            // change.
            return (base.myModuleController.AR.Enable || base.myModuleController.AP.Enable || base.myModuleController.Sales.Enable || base.myModuleController.Purchase.Enable || base.myModuleController.POSAccount.Enable);
        }

        public bool IsChangeCodeVisible()
        {
            return base.CanShow("TOOLS_CC_SHOW");
        }

        public bool IsChangeItemBatchVisible()
        {
            // Batch, UOM rate and serial number changes are gated by their module and the stock
            // user type, without an access right.
            return (base.myModuleController.BatchNo.Enable && base.IsStockNetworkUserType());
        }

        public bool IsChangeItemUOMRateVisible()
        {
            return (base.myModuleController.MultiUOM.Enable && base.IsStockNetworkUserType());
        }

        public bool IsChangeSerialNoVisible()
        {
            return (base.myModuleController.SerialNo.Enable && base.IsStockNetworkUserType());
        }

        public bool IsClearNoTransactionSerialNumbersVisible()
        {
            return (base.CanShow("TOOLS_CLEAR_NO_TRX_SN_SHOW") && (base.myModuleController.SerialNo.Enable && base.IsStockNetworkUserType()));
        }

        public bool IsGlobalPriceChangeVisible()
        {
            // The express edition hides global price change even when the right and a trading
            // module are present. POS here counts alongside Sales, Purchase and Stock.
            return (base.CanShow("TOOLS_GPC_SHOW") && (!base.myModuleController.ExpressEdition.Has && (base.myModuleController.Sales.Enable || base.myModuleController.Purchase.Enable || base.myModuleController.Stock.Enable || base.myModuleController.POS.Enable) && base.IsStockNetworkUserType()));
        }

        public bool IsManageFiscalYearVisible()
        {
            return base.CanShow("TOOLS_MANAGE_FY_SHOW");
        }

        public bool IsManageNotificationVisible()
        {
            // When POS.Has is false the inner test passes outright; when it is true, Sales or
            // Purchase must be enabled. Example: POS present, Sales and Purchase off, non-express
            // gives false.
            return (base.CanShow("NOTIF_MANAGE_SHOW") && (!base.myModuleController.ExpressEdition.Has && (!base.myModuleController.POS.Has || (base.myModuleController.Sales.Enable || base.myModuleController.Purchase.Enable))));
        }

        public bool IsModuleSettingVisible()
        {
            return base.CanShow("TOOLS_MODULESETTING_SHOW");
        }

        public bool IsNetworkUsersMonitorVisible()
        {
            // Depends on the static DefaultNetworkController being set, not on any module; when it
            // is null the monitor is hidden whatever the right.
            return (base.CanShow("TOOLS_NET_MONITOR_SHOW") && !(CYDETOR.TelroNex.LicenseControl.NetworkController.DefaultNetworkController == null));
        }

        public bool IsNotificationInboxVisible()
        {
            // Same module rule as notification management, with its own NOTIF_INBOX right.
            return (base.CanShow("NOTIF_INBOX_SHOW") && (!base.myModuleController.ExpressEdition.Has && (!base.myModuleController.POS.Has || (base.myModuleController.Sales.Enable || base.myModuleController.Purchase.Enable))));
        }

        public bool IsOptionsVisible()
        {
            return base.CanShow("TOOLS_OPTION_SHOW");
        }

        public bool IsPAProfileMaintenanceVisible()
        {
            return (base.CanShow("TOOLS_PA_PROFILE_SHOW") && (base.myModuleController.PAInquiry.Enable && base.IsStockNetworkUserType()));
        }

        public bool IsPASyncVisible()
        {
            return (base.CanShow("TOOLS_PA_SYNC_SHOW") && (base.myModuleController.PAInquiry.Enable && base.IsStockNetworkUserType()));
        }

        public bool IsPlugInManagerVisible()
        {
            return (base.CanShow("TOOLS_PLUGINS_SHOW") && !base.myModuleController.ExpressEdition.Has);
        }

        public bool IsPocketTelroNexMenuVisible()
        {
            // Shown if either Pocket item is visible, so it inherits their right, PAInquiry and
            // user-type checks.
            return (this.IsPAProfileMaintenanceVisible() || this.IsPASyncVisible());
        }

        public bool IsPrintBarCodeVisible()
        {
            return (base.CanShow("TOOLS_PRINT_BARCODE_SHOW") && ((base.myModuleController.Stock.Enable || base.myModuleController.POS.Enable) && (!base.myModuleController.ExpressEdition.Has && base.IsStockNetworkUserType())));
        }

        public bool IsProductEditionVisible()
        {
            // No right string: the option shows only while the module controller is unregistered
            // and CurrentApplicationEdition.CanChangeEdition is true.
            return (!base.myModuleController.IsRegistered && CurrentApplicationEdition.CanChangeEdition);
        }

        public bool IsRecalculateStockCostingVisible()
        {
            return (base.CanShow("TOOLS_RECAL_STKCOST_SHOW") && ((base.myModuleController.Stock.Enable || base.myModuleController.POSStock.Enable) && base.IsStockNetworkUserType()));
        }

        public bool IsReportDesignerVisible()
        {
            // Like the notification rule, but Stock also satisfies the POS condition, so a POS
            // setup with Stock enabled can open the designer.
            return (base.CanShow("TOOLS_RPT_SHOW") && (!base.myModuleController.ExpressEdition.Has && (!base.myModuleController.POS.Has || (base.myModuleController.Sales.Enable || base.myModuleController.Purchase.Enable || base.myModuleController.Stock.Enable))));
        }

        public bool IsRestoreVisible()
        {
            return base.CanShow("TOOLS_RESTORE_SHOW");
        }

        public bool IsSystemOptionPolicyVisible()
        {
            // Shares the notification rule: not express, and either no POS, or Sales or Purchase
            // enabled.
            return (base.CanShow("TOOLS_SOP_SHOW") && (!base.myModuleController.ExpressEdition.Has && (!base.myModuleController.POS.Has || (base.myModuleController.Sales.Enable || base.myModuleController.Purchase.Enable))));
        }
    }
}
