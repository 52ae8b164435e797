/*
 * Decides the visibility of general-ledger screens and reports for the current user by combining
 * CanShow access rights, licensed modules and the account network user type. Most entries accept
 * either GL or POSAccount, while the heavier reports need GL itself and no Express edition. A few
 * add further conditions: the fiscal year layout for YTD balances, a marker file beside the
 * program for the audit trail, a database registry flag for withholding tax, and currency settings
 * for unrealized gain or loss.
 */
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.Controller.FunctionVisibility
{
    public class GL : BaseFunctionVisibility
    {
        public GL(DBSetting dbSetting) : base(dbSetting)
        {
        }

        //Menu === >
        public bool IsGLMenuVisible()
        {
            // The menu is shown on licence and user type alone, with no access-right check.
            return (myModuleController.GL.Enable || myModuleController.POSAccount.Enable) && this.IsAccountNetworkUserType() ;
        }
        //<=== Menu

        public bool IsAccountMaintenanceVisible()
        {
            // The access right is checked first, then the GL or POSAccount licence. Failing either
            // falls through to false; otherwise the user type decides.
            if (CanShow("GL_ACC_SHOW"))
            {
                if (myModuleController.GL.Enable || myModuleController.POSAccount.Enable )
                    return this.IsAccountNetworkUserType();
            }
            return false;
        }

        public bool IsOpeningBalanceVisible()
        {
            if (CanShow("GL_OPENING_BALANCE_SHOW"))
            {
                if (myModuleController.GL.Enable || myModuleController.POSAccount.Enable )
                    return this.IsAccountNetworkUserType();
            }
            return false;
        }

        public bool IsYTDBalanceVisible()
        {
            // The fiscal year is fetched before the access-right check, so it is obtained even
            // when the method returns false.
            FiscalYear fiscallYear = FiscalYear.GetOrCreate(myDBSetting);
            if (CanShow("GL_YTD_SHOW"))
            {
                if (myModuleController.GL.Enable || myModuleController.POSAccount.Enable)
                {
                    // YTD balance entry is offered only when actual data starts after the fiscal
                    // year start. With ActualDataStartPeriod 3 and FiscalYearStartPeriod 1 the
                    // method goes on to the user type check, while equal periods, say both 1, hide
                    // it.
                    if (fiscallYear.ActualDataStartPeriod.PeriodNo <= fiscallYear.FiscalYearStartPeriod.PeriodNo ) return false ;
                    return this.IsAccountNetworkUserType();
                }    
            }
            return false;
        }

        public bool IsBankReconciliationVisible()
        {
            if (CanShow("GL_BANK_RECON_SHOW"))
            {
                if (myModuleController.GL.Enable || myModuleController.POSAccount.Enable)
                    return this.IsAccountNetworkUserType();
            }
            return false;
        }

        public bool IsStockValueVisible()
        {
            if (CanShow("GL_STKVALUE_SHOW"))
            {
                if (myModuleController.GL.Enable || myModuleController.POSAccount.Enable)
                    return this.IsAccountNetworkUserType();
            }
            return false;
        }

        public bool IsBudgetVisible()
        {
            // Budget depends on the Budget module alone, not on GL or POSAccount.
            return CanShow("GL_BUDGET_SHOW") && myModuleController.Budget.Enable && this.IsAccountNetworkUserType();
        }

        public bool IsCashBookEntryVisible()
        {
            if (CanShow("GL_CB_SHOW"))
            {
                if (myModuleController.GL.Enable || myModuleController.POSAccount.Enable)
                    return this.IsAccountNetworkUserType();
            }
            return false;
        }

        public bool IsJournalEntryVisible()
        {
            if (CanShow("GL_JE_SHOW"))
            {
                if (myModuleController.GL.Enable || myModuleController.POSAccount.Enable)
                    return this.IsAccountNetworkUserType();
            }
            return false;
        }

        public bool IsForeignCurrencyRevaluationVisible()
        {
            // Revaluation needs both GL and AdvancedCurrency licensed.
            return CanShow("FCRV_SHOW") && myModuleController.GL.Enable && myModuleController.AdvancedCurrency.Enable && this.IsAccountNetworkUserType() ;
        }

        public bool IsUnrealizedGainLossVisible()
        {
            // GL, the access right and an account user type are required. After that, any one of
            // three conditions unlocks it: AdvancedCurrency, UnrealizedGainLoss, or MultiCurrency
            // outside the Express edition with local currency code "SGD" or country Brunei. For
            // example, MultiCurrency on, no Express edition and currency "SGD" gives true even
            // without the other two modules.
            return CanShow("URGL_SHOW") && myModuleController.GL.Enable && IsAccountNetworkUserType() && (myModuleController.AdvancedCurrency.Enable || myModuleController.UnrealizedGainLoss.Enable || 
                 (myModuleController.MultiCurrency.Enable && !myModuleController.ExpressEdition.Has  && (myGeneralSetting.LocalCurrencyCode == "SGD" || myModuleController.Country == CountryOption.Brunei)));
        }

        public bool IsLedgerVisible()
        {
            if (CanShow("GL_REPORT_LEDGER_SHOW"))
            {
                if (myModuleController.GL.Enable || myModuleController.POSAccount.Enable)
                    return this.IsAccountNetworkUserType();
            }
            return false;
        }

        public bool IsJournalOfTransactionVisible()
        {
            if (CanShow("GL_REPORT_JE_TRX_SHOW"))
            {
                if (myModuleController.GL.Enable || myModuleController.POSAccount.Enable)
                    return this.IsAccountNetworkUserType();
            }
            return false;
        }
        /// <summary>
        /// Shared by all GL instances. It stays null until the first audit trail check, then holds
        /// whether the startup file exists for the rest of the process, so a file added or removed
        /// later is not noticed.
        /// </summary>
        static bool? isForAcademic = null;
        public bool IsAuditTrailListingVisible()
        {
            if (!isForAcademic.HasValue)
            {
                // Only the file's existence is tested, never its content.
                string fileName = PathHelper.GetStartupFile("ForAcademic");
                isForAcademic = System.IO.File.Exists(fileName);
            }
            // Without the startup file the audit trail listing is hidden, whatever the access
            // rights.
            if (isForAcademic.Value)
            {
                // The command ID comes from the AccessRightStringId enum name rather than a string
                // literal. GL must be licensed and the edition must not be Express.
                if (CanShow(AccessRightStringId.GL_REPORT_AU_TRL_LIST_SHOW.ToString()) && myModuleController.GL.Enable && !myModuleController.ExpressEdition.Has)
                    return this.IsAccountNetworkUserType();
            }
            return false;
        }

        public bool IsTrialBalanceVisible()
        {
            if (CanShow("GL_REPORT_TB_SHOW"))
            {
                if (myModuleController.GL.Enable || myModuleController.POSAccount.Enable)
                    return this.IsAccountNetworkUserType();
            }
            return false;
        }

        public bool IsProfitLossStatementVisible()
        {
            if (CanShow("GL_REPORT_PL_SHOW"))
            {
                if (myModuleController.GL.Enable || myModuleController.POSAccount.Enable)
                    return this.IsAccountNetworkUserType();
            }
            return false;
        }

        public bool IsBalanceSheetStatementVisible()
        {
            if (CanShow("GL_REPORT_BS_SHOW"))
            {
                if (myModuleController.GL.Enable || myModuleController.POSAccount.Enable)
                    return this.IsAccountNetworkUserType();
            }
            return false;
        }


        public bool IsCashFlowStatementVisible()
        {
            // Cash flow statement and cash flow forecast both require the AdvancedFinancialReport
            // module on top of GL.
            return CanShow("GL_REPORT_CF_SHOW") && myModuleController.GL.Enable && myModuleController.AdvancedFinancialReport.Enable && this.IsAccountNetworkUserType() ;
        }

        public bool IsBankBookAnalysisVisible()
        {
            // Bank book analysis is hidden under Express even with GL licensed, and POSAccount
            // alone does not unlock it.
            return CanShow("GL_BANKBOOK_SHOW") && myModuleController.GL.Enable && !myModuleController.ExpressEdition.Has  && this.IsAccountNetworkUserType() ;
        }

        public bool IsCashFlowForecastVisible()
        {
            return CanShow("GL_REPORT_CF_FORECAST_SHOW") && myModuleController.GL.Enable && myModuleController.AdvancedFinancialReport.Enable  && this.IsAccountNetworkUserType() ;
        }

        public bool IsAccountDetailsVisible()
        {
            if (CanShow("GL_REPORT_DETAILS_SHOW"))
            {
                if (myModuleController.GL.Enable || myModuleController.POSAccount.Enable)
                    return this.IsAccountNetworkUserType();
            }
            return false;
        }

        public bool IsReceiptPaymentVisible()
        {
            return CanShow("GL_REPORT_RECPAYMENT_SHOW") && myModuleController.GL.Enable && !myModuleController.ExpressEdition.Has && this.IsAccountNetworkUserType() ;
        }

        public bool IsFADisposalEntryVisible()
        {
            // Fixed asset disposal entry and its related reports share the GL-only, non-Express
            // rule.
            return CanShow("GL_FADISPOSAL_SHOW") && myModuleController.GL.Enable && !myModuleController.ExpressEdition.Has && this.IsAccountNetworkUserType() ;
        }

        public bool IsDepreciationNetBookValueVisible()
        {
            return CanShow("GL_REPORT_NETBOOK_SHOW") && myModuleController.GL.Enable && !myModuleController.ExpressEdition.Has  && this.IsAccountNetworkUserType() ;
        }

        public bool IsGainLossOnAssetDisposalVisible()
        {
            return CanShow("GL_REPORT_FADISPOSAL_SHOW") && myModuleController.GL.Enable && !myModuleController.ExpressEdition.Has  && this.IsAccountNetworkUserType() ;
        }

        public bool IsWithholdingTaxTransactionListingVisible()
        {
            bool enableWithholdingTax = false;
            try
            {
                // Withholding tax is switched on by a database registry flag rather than a module
                // licence. Any exception while reading it is swallowed and leaves the flag false,
                // which hides the listing.
                enableWithholdingTax = DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.WithholdingTax.EnableWithholdingTax());
            }
            catch
            {
            }

            // There is no GL licence check here: only the access right, the registry flag and the
            // user type decide.
            return CanShow("GL_REPORT_WITHHOLDING_TAXLISTING_SHOW") 
                & enableWithholdingTax 
                && this.IsAccountNetworkUserType();
        }

        public bool IsReturnedChequeListingVisible()
        {
            return CanShow("GL_REPORT_RCHQ_SHOW") && myModuleController.GL.Enable && !myModuleController.ExpressEdition.Has  && this.IsAccountNetworkUserType() ;
        }

        public bool IsTransactionalProfitAndLossVisible()
        {
            return CanShow("GL_REPORT_TRX_PL_SHOW") && myModuleController.GL.Enable && !myModuleController.ExpressEdition.Has && this.IsAccountNetworkUserType() ;
        }

        public bool IsSalesAgentExpensesVisible()
        {
            return CanShow("GL_REPORT_AGENTEXP_SHOW") && myModuleController.GL.Enable && !myModuleController.ExpressEdition.Has && this.IsAccountNetworkUserType() ;
        }

        /// <summary>
        /// Last year balance follows the GL-or-POSAccount rule, like the opening balance.
        /// </summary>
        public bool IsLastYearBalanceVisible()
        {
            if (CanShow("GL_LYB_SHOW"))
            {
                if (myModuleController.GL.Enable || myModuleController.POSAccount.Enable)
                    return this.IsAccountNetworkUserType();
            }
            return false;
        }

        public bool IsChequeListingVisible()
        {
            // Cheque listing and multi-dimensional ledger analysis need GL itself, so a
            // POSAccount-only licence hides them.
            return CanShow("GL_REPORT_CHQ_LISTING_SHOW") && myModuleController.GL.Enable && !myModuleController.ExpressEdition.Has && this.IsAccountNetworkUserType() ;
        }

        public bool IsMultiDimensionalLedgerAnalysisVisible()
        {
            return CanShow("GL_MDLA_SHOW") && myModuleController.GL.Enable && !myModuleController.ExpressEdition.Has && this.IsAccountNetworkUserType() ;
        }

        public bool IsViewJournalSummaryVisible()
        {
            if (CanShow("GL_TRX_SUMMARY_SHOW"))
            {
                if (myModuleController.GL.Enable || myModuleController.POSAccount.Enable)
                    return this.IsAccountNetworkUserType();
            }
            return false;
        }

        public bool IsProjectProfitMarginReportVisible()
        {
            // Project profit margin needs GL plus at least one of Project or Department, and no
            // Express edition, before the user type decides.
            if ((CanShow("GL_REPORT_PROJECT_PROFIT_MARGIN_SHOW") && myModuleController.GL.Enable && (myModuleController.Project.Enable || myModuleController.Department.Enable) && !myModuleController.ExpressEdition.Has))
                return this.IsAccountNetworkUserType();
            return false;
        }



    }
}
