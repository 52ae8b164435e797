/*
 * Decides the visibility of inquiry screens. Account inquiry follows the accounting rule: GL or
 * POSAccount licensed and an account user type. Item, BOM, serial number, batch number and item
 * package inquiries are stock functions, each gated by its own module licence and by
 * IsStockNetworkUserType.
 */
using CYDETOR.Data;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.Controller.FunctionVisibility
{
    public class Inquiry : BaseFunctionVisibility
    {
        public Inquiry(DBSetting dbSetting)
            : base(dbSetting)
        {
        }

        public bool IsAccountInquiryVisible()
        {
            // The checks run in order: access right, then the GL or POSAccount licence, then the
            // account user type. Any failure returns false.
            if (CanShow("INQ_ACCOUNT_SHOW"))
            {
                if (myModuleController.GL.Enable || myModuleController.POSAccount.Enable)
                    return this.IsAccountNetworkUserType();
            }
            return false;
        }

        public bool IsItemInquiryVisible()
        {
            if (CanShow("INQ_ITEM_SHOW"))
            {
                // Item inquiry opens with Stock or POS licensed and needs a StockOnly or Full
                // user.
                if (myModuleController.Stock.Enable || myModuleController.POS.Enable)
                    return this.IsStockNetworkUserType();
            }
            return false;
        }

        public bool IsBOMMaterialUsageInquiryVisible()
        {
            // BOM inquiries need the BOM module only; Stock or POS licences do not unlock them.
            return CanShow("INQ_BOM_USAGE_SHOW") && myModuleController.BOM.Enable  && this.IsStockNetworkUserType();
        }

        public bool IsCheckBOMMaterialInquiryVisible()
        {
            return CanShow("INQ_BOM_MATERIAL_SHOW") && myModuleController.BOM.Enable  && this.IsStockNetworkUserType();
        }

        public bool IsAvailableSerialNumberInquiryVisible()
        {
            // All four serial number inquiries depend on the SerialNo module.
            return CanShow("INQ_AVAILABLE_SN_SHOW") && myModuleController.SerialNo.Enable  && this.IsStockNetworkUserType();
        }

        public bool IsSerialNumberTransactionInquiryVisible()
        {
            return CanShow("INQ_SN_TRANS_SHOW") && myModuleController.SerialNo.Enable  && this.IsStockNetworkUserType();
        }

        public bool IsItemPackageTransactionInquiryVisible()
        {
            // Both item package inquiries depend on ItemPackage.
            return CanShow("INQ_ITEM_PKG_TRANS_SHOW") && myModuleController.ItemPackage.Enable  && this.IsStockNetworkUserType();
        }

        public bool IsBatchNumberTransactionInquiryVisible()
        {
            // Batch number transactions depend on the BatchNo module.
            return CanShow("INQ_BATCHNO_TRANS_SHOW") && myModuleController.BatchNo.Enable && this.IsStockNetworkUserType();
        }

        public bool IsCheckItemPackageDetailInquiryVisible()
        {
            return CanShow("INQ_ITEM_PKG_DETAIL_SHOW") && myModuleController.ItemPackage.Enable && this.IsStockNetworkUserType();
        }

        public bool IsSerialNumberQuantityNotMatchVisible()
        {
            return CanShow("INQ_SN_QTY_NOT_MATCH_SHOW") && myModuleController.SerialNo.Enable && this.IsStockNetworkUserType();
        }

        public bool IsNegativeSerialNumberInquiryVisible()
        {
            return CanShow("INQ_NEGATIVE_SN_SHOW") && myModuleController.SerialNo.Enable  && this.IsStockNetworkUserType();
        }
    }
}
