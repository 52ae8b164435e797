/*
 * Decides whether each accounts-receivable menu, transaction screen and report is visible to the
 * current user, using the same scheme as the payable side. CanShow checks the access right for a
 * command ID, myModuleController supplies the licensed modules, and IsAccountNetworkUserType
 * limits the result to AccountOnly or Full users. Screens unlocked by AR or POSAccount use a
 * nested if that returns false whenever the access right or the licence check fails. Deposits, the
 * agent-based reports, overdue letters, commission and the analysis reports need AR itself and no
 * Express edition.
 */
using CYDETOR.Data;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Authentication;
namespace CYDETOR.TelroNex.Controller.FunctionVisibility
{
    public class AR : BaseFunctionVisibility
    {
        public AR(DBSetting dbSetting) : base(dbSetting)
        {
        }

        //Menu === >
        public bool IsARMenuVisible()
        {
            // The menu has no access-right check. It shows for an AR or POSAccount licence with an
            // accounts-capable user type.
            return (myModuleController.AR.Enable || myModuleController.POSAccount.Enable) && this.IsAccountNetworkUserType() ;
        }
        //<=== Menu

        public bool IsDebtorMaintenanceVisible()
        {
            // Debtor maintenance also opens with the Sales module and does not test the network
            // user type. A StockOnly user can therefore reach it when Sales is licensed.
            return CanShow("AR_DEBTOR_MAINTENANCE_SHOW") && (myModuleController.AR.Enable || myModuleController.Sales.Enable || myModuleController.POSAccount.Enable);
        }

        public bool IsARInvoiceVisible()
        {
            // If the user lacks AR_IV_SHOW, or neither AR nor POSAccount is enabled, the method
            // falls through to false. Only when both checks pass does the user type decide.
            if (CanShow("AR_IV_SHOW"))
            {
                if (myModuleController.AR.Enable || myModuleController.POSAccount.Enable)
                    return this.IsAccountNetworkUserType();
            }
            return false;
        }

        public bool IsARPaymentVisible()
        {
            if (CanShow("AR_PMT_SHOW"))
            {
                if (myModuleController.AR.Enable || myModuleController.POSAccount.Enable)
                    return this.IsAccountNetworkUserType();
            }
            return false;
        }

        public bool IsARCreditNoteVisible()
        {
            if (CanShow("AR_CN_SHOW"))
            {
                if (myModuleController.AR.Enable || myModuleController.POSAccount.Enable)
                    return this.IsAccountNetworkUserType();
            }
            return false;
        }

        public bool IsARDebitNoteVisible()
        {
            if (CanShow("AR_DN_SHOW"))
            {
                if (myModuleController.AR.Enable || myModuleController.POSAccount.Enable)
                    return this.IsAccountNetworkUserType();
            }
            return false;
        }

        public bool IsARRefundVisible()
        {
            if (CanShow("AR_RF_SHOW"))
            {
                if (myModuleController.AR.Enable || myModuleController.POSAccount.Enable)
                    return this.IsAccountNetworkUserType();
            }
            return false;
        }

        public bool IsARAPContraVisible()
        {
            if (CanShow("AR_AP_CONTRA_SHOW"))
            {
                // Contra needs both ledgers: AR and AP must both be licensed, unless POSAccount is
                // enabled, which unlocks it on its own. For example, AR on, AP off and POSAccount
                // off gives false even when the user has the access right.
                if ((myModuleController.AR.Enable && myModuleController.AP.Enable) || myModuleController.POSAccount.Enable)
                    return this.IsAccountNetworkUserType();
            }
            return false;
        }

        public bool IsARDepositVisible()
        {
            // POSAccount does not unlock deposits. AR must be licensed and the Express edition
            // absent.
            return CanShow("AR_DP_SHOW") && myModuleController.AR.Enable && !myModuleController.ExpressEdition.Has  && this.IsAccountNetworkUserType() ;
        }



        public bool IsDebtorAgingVisible()
        {
            if (CanShow("AR_REPORT_AGING_SHOW"))
            {
                if (myModuleController.AR.Enable || myModuleController.POSAccount.Enable)
                    return this.IsAccountNetworkUserType();
            }
            return false;
        }

        public bool IsDebtorAgingByAgentVisible()
        {
            return CanShow("AR_REPORT_AGING_BY_AGENT_SHOW") && myModuleController.AR.Enable && !myModuleController.ExpressEdition.Has  && this.IsAccountNetworkUserType() ;
        }

        public bool IsDebtorBalanceVisible()
        {
            return CanShow("AR_REPORT_BALANCE_SHOW") && myModuleController.AR.Enable && !myModuleController.ExpressEdition.Has  && this.IsAccountNetworkUserType() ;
        }

        public bool IsDebtorStatementVisible()
        {
            // Statements, collection and the monthly sales analysis all accept POSAccount in place
            // of AR.
            if (CanShow("AR_REPORT_STATEMENT_SHOW"))
            {
                if (myModuleController.AR.Enable || myModuleController.POSAccount.Enable)
                    return this.IsAccountNetworkUserType();
            }
            return false;
        }

        public bool IsDebtorCollectionVisible()
        {
            if (CanShow("AR_REPORT_COLLECTION_SHOW"))
            {
                if (myModuleController.AR.Enable || myModuleController.POSAccount.Enable)
                    return this.IsAccountNetworkUserType();
            }
            return false;
        }

        public bool IsDebtorCollectionByAgentVisible()
        {
            // Collection by agent needs AR itself and no Express edition, like aging by agent
            // above.
            return CanShow("AR_REPORT_COLLECTION_BY_AGENT_SHOW") && myModuleController.AR.Enable && !myModuleController.ExpressEdition.Has && this.IsAccountNetworkUserType() ;
        }

        public bool IsOverdueLetterVisible()
        {
            return CanShow("AR_REPORT_OVERDUE_SHOW") && myModuleController.AR.Enable & !myModuleController.ExpressEdition.Has  && this.IsAccountNetworkUserType() ;
        }

        public bool IsCommissionByCollectionVisible()
        {
            return CanShow("AR_REPORT_COMMISSION_SHOW") && myModuleController.AR.Enable &&  !myModuleController.ExpressEdition.Has  && this.IsAccountNetworkUserType();
        }

        public bool IsMonthlySalesAndCollectionAnalysisVisible()
        {
            if (CanShow("AR_REPORT_SALES_COLLECTION_SHOW"))
            {
                if (myModuleController.AR.Enable || myModuleController.POSAccount.Enable)
                    return this.IsAccountNetworkUserType();
            }
            return false;
        }

        public bool IsARAnalysisByDocumentVisible()
        {
            // Analysis by document follows the stricter AR-only rule. The outstanding invoice
            // report below, by contrast, is also unlocked by POSAccount.
            return CanShow("AR_REPORT_ANALYSIS_DOC_SHOW") && myModuleController.AR.Enable && !myModuleController.ExpressEdition.Has && this.IsAccountNetworkUserType();
        }

        public bool IsOutstandingARInvoiceVisible()
        {
            if (CanShow("AR_REPORT_OUTINV_SHOW"))
            {
                if (myModuleController.AR.Enable || myModuleController.POSAccount.Enable)
                    return this.IsAccountNetworkUserType();
            }
            return false;
        }

        public bool IsOutstandingARDepositVisible()
        {
            return CanShow("AR_REPORT_OUTDEPOSIT_SHOW") && myModuleController.AR.Enable && !myModuleController.ExpressEdition.Has && this.IsAccountNetworkUserType();
        }

        public bool IsARCNAnalysisVisible()
        {
            return CanShow("AR_REPORT_CN_ANALYSIS_SHOW") && myModuleController.AR.Enable && !myModuleController.ExpressEdition.Has && this.IsAccountNetworkUserType() ;
        }

        public bool IsARDNAnalysisVisible()
        {
            // Credit note and debit note analysis both require AR without Express, matching the
            // payable-side analysis rules.
            return CanShow("AR_REPORT_DN_ANALYSIS_SHOW") && myModuleController.AR.Enable && !myModuleController.ExpressEdition.Has && this.IsAccountNetworkUserType() ;
        }
    }
}
