/*
 * Decides whether each accounts-payable menu, entry screen and report is shown by combining three
 * checks inherited from BaseFunctionVisibility. CanShow tests the user's access right for a
 * command ID, myModuleController supplies the licensed modules, and IsAccountNetworkUserType tests
 * the network user type. Most screens follow one of two rules. In the first, either the AP or the
 * POSAccount module unlocks the screen. In the second, the screen needs the AP module itself and
 * is hidden under the Express edition. The methods do not depend on each other and can be called
 * in any order after construction.
 */
using CYDETOR.Data;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.Controller.FunctionVisibility
{
    public class AP : BaseFunctionVisibility
    {
        public AP(DBSetting dbSetting) : base(dbSetting)
        {
        }

        //Menu === >
        public bool IsAPMenuVisible()
        {
            // The menu has no access-right check. It appears whenever AP or POSAccount is licensed
            // and the user type is AccountOnly or Full, even if every item under it is denied.
            return (myModuleController.AP.Enable || myModuleController.POSAccount.Enable) && this.IsAccountNetworkUserType() ;
        }
        //<=== Menu

        public bool IsCreditorMaintenanceVisible()
        {
            // Unlike the other AP screens, creditor maintenance skips the network user type check
            // and is also unlocked by the Purchase or POSStock modules. A StockOnly user who has
            // the access right and a Purchase licence can therefore still see it.
            return CanShow("AP_CREDITOR_MAINTENANCE_SHOW") && (myModuleController.AP.Enable || myModuleController.Purchase.Enable || myModuleController.POSAccount.Enable || myModuleController.POSStock.Enable);
        }

        public bool IsAPInvoiceVisible()
        {
            // The access right is tested first. If it fails, or neither AP nor POSAccount is
            // licensed, control falls through to return false; otherwise the network user type
            // decides the result.
            if (CanShow("AP_IV_SHOW"))
            {
                if (myModuleController.AP.Enable || myModuleController.POSAccount.Enable)
                    return this.IsAccountNetworkUserType();
            }
            return false;
        }

        public bool IsAPPaymentVisible()
        {
            if (CanShow("AP_PMT_SHOW"))
            {
                if (myModuleController.AP.Enable || myModuleController.POSAccount.Enable)
                    return this.IsAccountNetworkUserType();
            }
            return false;
        }

        public bool IsAPCreditNoteVisible()
        {
            if (CanShow("AP_CN_SHOW"))
            {
                if (myModuleController.AP.Enable || myModuleController.POSAccount.Enable)
                    return this.IsAccountNetworkUserType();
            }
            return false;
        }

        public bool IsAPDebitNoteVisible()
        {
            if (CanShow("AP_DN_SHOW"))
            {
                if (myModuleController.AP.Enable || myModuleController.POSAccount.Enable)
                    return this.IsAccountNetworkUserType();
            }
            return false;
        }

        public bool IsAPRefundVisible()
        {
            if (CanShow("AP_RF_SHOW"))
            {
                if (myModuleController.AP.Enable || myModuleController.POSAccount.Enable)
                    return this.IsAccountNetworkUserType();
            }
            return false;
        }

        public bool IsAPDepositVisible()
        {
            // Deposits need AP itself, so a POSAccount licence alone does not unlock them. The
            // Express edition hides them even when AP is licensed.
            return CanShow("AP_DP_SHOW") && myModuleController.AP.Enable && !myModuleController.ExpressEdition.Has && this.IsAccountNetworkUserType();
        }



        public bool IsCreditorAgingVisible()
        {
            if (CanShow("AP_REPORT_AGING_SHOW"))
            {
                if (myModuleController.AP.Enable || myModuleController.POSAccount.Enable)
                    return this.IsAccountNetworkUserType();
            }
            return false;
        }

        public bool IsCreditorAgingByAgentVisible()
        {
            // This report follows the same stricter rule as deposits: AP licensed, no Express
            // edition, and an account-capable user type.
            return CanShow("AP_REPORT_AGING_BY_AGENT_SHOW") && myModuleController.AP.Enable && !myModuleController.ExpressEdition.Has && this.IsAccountNetworkUserType();
        }

        public bool IsCreditorBalanceVisible()
        {
            return CanShow("AP_REPORT_BALANCE_SHOW") && myModuleController.AP.Enable && !myModuleController.ExpressEdition.Has  && this.IsAccountNetworkUserType() ;
        }

        public bool IsCreditorStatementVisible()
        {
            if (CanShow("AP_REPORT_STATEMENT_SHOW"))
            {
                if (myModuleController.AP.Enable || myModuleController.POSAccount.Enable)
                    return this.IsAccountNetworkUserType();
            }
            return false;
        }

        public bool IsMonthlyPurchaseAndPaymentAnalysisVisible()
        {
            if (CanShow("AP_REPORT_PURCHASE_PAYMENT_SHOW"))
            {
                if (myModuleController.AP.Enable || myModuleController.POSAccount.Enable)
                    return this.IsAccountNetworkUserType();
            }
            return false;
        }


        public bool IsAPAnalysisByDocumentVisible()
        {
            return CanShow("AP_REPORT_ANALYSIS_DOC_SHOW") && myModuleController.AP.Enable && !myModuleController.ExpressEdition.Has  && this.IsAccountNetworkUserType() ;
        }

        public bool IsOutstandingAPInvoiceVisible()
        {
            if (CanShow("AP_REPORT_OUTINV_SHOW"))
            {
                if (myModuleController.AP.Enable || myModuleController.POSAccount.Enable)
                    return this.IsAccountNetworkUserType();
            }
            return false;
        }

        public bool IsOutstandingAPDepositVisible()
        {
            return CanShow("AP_REPORT_OUTDEPOSIT_SHOW") && myModuleController.AP.Enable && !myModuleController.ExpressEdition.Has  && this.IsAccountNetworkUserType() ;
        }

        public bool IsAPCNAnalysisVisible()
        {
            return CanShow("AP_REPORT_CN_ANALYSIS_SHOW") && myModuleController.AP.Enable && !myModuleController.ExpressEdition.Has  && this.IsAccountNetworkUserType() ;
        }

        public bool IsAPDNAnalysisVisible()
        {
            return CanShow("AP_REPORT_DN_ANALYSIS_SHOW") && myModuleController.AP.Enable && !myModuleController.ExpressEdition.Has && this.IsAccountNetworkUserType() ;
        }
    }
}
