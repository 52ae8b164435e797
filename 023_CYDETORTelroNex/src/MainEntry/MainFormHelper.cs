/*
 * Wires the main window's menu commands to the application's forms. Each command method asks the
 * logged-in user's access rights through CanAccess, and for many commands it also checks one of
 * two network-user-type flags. If both checks pass, it opens the target form through ThreadForm,
 * which receives an assembly-qualified class name plus parallel arrays of constructor parameter
 * types and arguments. Every form launched this way is handed back to InitForm, which either
 * merges it into the main BarManager menu or gives it its own window menu and a suffixed title.
 * The authentication object and both flags are captured once in the constructor and shared by all
 * commands.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.MainEntry
{
	public partial class MainFormHelper : ISimpleThreadFormLauncher
	{
		/// <summary>
		/// Main window. Its Text is appended to titles of forms that are not merged, and it is
		/// passed to forms opened with the bar manager.
		/// </summary>
		private Form myMainForm;
		/// <summary>
		/// May be null. InitForm then treats every form as unmerged, and
		/// LaunchAppFormWithBarManager cannot run, because it calls GetType on this field.
		/// </summary>
		private BarManager myBarManager;
		/// <summary>
		/// Database settings passed as the first constructor argument to nearly every form opened
		/// here.
		/// </summary>
		private DBSetting myDBSetting;
		/// <summary>
		/// True when the user's network type is Account or Both. It gates the accounting, GL, GST
		/// and SST commands.
		/// </summary>
		private bool myIsAccountNetworkUserType;
        /// <summary>
        /// True when the user's network type is Stock or Both. It gates the stock, invoicing,
        /// member and address commands.
        /// </summary>
        private bool myIsStockNetworkUserType;
		/// <summary>
		/// Shared authentication state for the database. Its AccessRight and LoginUserID are read
		/// on every command call.
		/// </summary>
		private UserAuthentication myUserAuthentication;

		/// <summary>
		/// Reads NetworkUserType only here, so both flags keep the values from construction even if
		/// the authentication object changes later.
		/// </summary>
		public MainFormHelper(Form mainForm, DBSetting dbSetting, BarManager barManager)
		{
			this.myMainForm = mainForm;
			this.myDBSetting = dbSetting;
			this.myBarManager = barManager;
			this.myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);
			// Example: NetworkUserType.Both sets both flags to true, Account sets only this one,
			// and Stock leaves this one false.
			myIsAccountNetworkUserType = (myUserAuthentication.NetworkUserType == NetworkUserType.Both || myUserAuthentication.NetworkUserType == NetworkUserType.Account);
            myIsStockNetworkUserType = (myUserAuthentication.NetworkUserType == NetworkUserType.Both || myUserAuthentication.NetworkUserType == NetworkUserType.Stock);
		}

        /// <summary>
        /// Gate used by every command. It returns false when no access rights are loaded. If
        /// IsAccessible throws an AppException, it shows the message to the user and returns false.
        /// Any other exception reaches the caller.
        /// </summary>
        private bool CanAccess(string cmdID)
        {
            if (myUserAuthentication.AccessRight == null) return false;
			try
			{
				// The call passes true as the second argument, unlike CanShow, which uses the
				// one-argument overload.
				return myUserAuthentication.AccessRight.IsAccessible(cmdID, true);
			}
			catch (AppException ex)
			{
				// Displays the exception text, so a denied or faulty right check can put up a
				// message box before the command quietly returns.
				AppMessage.ShowErrorMessage(ex.Message);
				return false;
			}
        }

        /// <summary>
        /// Quieter variant of CanAccess. It returns false for missing rights and for any exception
        /// at all, without showing a message.
        /// </summary>
        private bool CanShow(string cmdID)
        {
            if (myUserAuthentication.AccessRight == null) return false;
            try
            {
                return myUserAuthentication.AccessRight.IsAccessible(cmdID);
            }
            catch
            {
                return false;
            }
        }

		/// <summary>
		/// Callback that ThreadForm runs for each form it opens. It chooses between menu merging
		/// and a standalone window menu, then applies the window state.
		/// </summary>
		public void InitForm(Form form)
		{
			// Default when the form carries no SingleInstanceThreadFormAttribute, including
			// IAppForm forms and all unmerged forms.
			FormWindowState formWindowState = FormWindowState.Maximized;
			if (myBarManager != null)
			{
				Type type = form.GetType();
				// Passing false means only attributes declared directly on the form's own class
				// count. An attribute on a base class is ignored.
				object[] objs = type.GetCustomAttributes(typeof(SingleInstanceThreadFormAttribute), false);

				// GetInterface matches by the simple name "IAppForm" as a string, so any
				// implemented interface with that name qualifies, whatever its namespace.
				if (objs.Length > 0 || type.GetInterface("IAppForm") != null)
				{
					// Forms that implement IAppForm without the attribute are always merged.
					bool mergeMainMenu = true;

					if (objs.Length > 0)
					{
						// Only the first attribute instance is read. It supplies both the initial
						// window state and whether to merge.
						SingleInstanceThreadFormAttribute frm = (SingleInstanceThreadFormAttribute)objs[0];
						formWindowState = frm.WindowState;
						mergeMainMenu = frm.MergeMainMenu;
					}

					// An attributed form with MergeMainMenu false gets neither a merged menu nor a
					// window menu, and its title stays unchanged.
					if(mergeMainMenu)
						XtraBarUtil.MergeMainMenu(form, myBarManager, myMainForm.Text);
				}
				else
				{
					// Forms the main menu does not know about get their own window menu.
					XtraBarUtil.AddWindowMenu(form);
					// Example: a form titled "Invoice" under a main window titled "Main" becomes
					// "Invoice - Main".
					form.Text = form.Text + " - " + myMainForm.Text;
				}
			}
			else
			{
				XtraBarUtil.AddWindowMenu(form);
				form.Text = form.Text + " - " + myMainForm.Text;
			}

			// Applied after the menu work, for every branch.
			form.WindowState = formWindowState;
		}

		/// <summary>
		/// The three types and the three arguments line up by position: DBSetting, main title
		/// (string) and BarManager. This needs a non-null myBarManager.
		/// </summary>
		public void LaunchAppFormWithBarManager(string className)
		{
			new ThreadForm(className,
				new Type[] { myDBSetting.GetType(), myMainForm.Text.GetType(), myBarManager.GetType() },
				new Object[] { myDBSetting, myMainForm.Text, myBarManager },
				new ThreadForm.InitForm(this.InitForm)).Show();
		}

		/// <summary>
		/// Most common launcher. The form class must accept a single DBSetting argument, matched by
		/// the runtime type of myDBSetting.
		/// </summary>
		public void LaunchAppForm(string className)
		{
			new ThreadForm(className,
						   new Type[] { myDBSetting.GetType() },
						   new Object[] { myDBSetting },
						   new ThreadForm.InitForm(this.InitForm)).Show();
		}

		/// <summary>
		/// Empty type and argument arrays, so ThreadForm is given no constructor parameters.
		/// </summary>
		public void LaunchNoArgumentAppForm(string className)
		{
			new ThreadForm(className,
						   new Type[] { },
						   new Object[] { },
						   new ThreadForm.InitForm(this.InitForm)).Show();
		}
		
		/// <summary>
		/// Shows the pattern used by most commands below: stop silently if the access check fails,
		/// otherwise open the form by its assembly-qualified name through LaunchAppForm. This one
		/// checks rights only, with no network-type flag.
		/// </summary>
		public void LocationMaintenance()
		{
			if (!CanAccess("STK_LOCATION_OPEN")) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.Location.FormLocationMaintenance).AssemblyQualifiedName);
		}

		public void DocumentNumberFormatMaintenance()
		{
			if (!CanAccess("GM_DOCNOFORMAT_OPEN")) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GeneralMaint.DocumentNoFormat.FormDocumentNoMaintenance).AssemblyQualifiedName);
		}

		public void AreaMaintenance()
		{
			if (!CanAccess("GM_AREA_OPEN")) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GeneralMaint.Area.FormAreaMaintenance).AssemblyQualifiedName);
		}

		public void AddressMaintenance()
		{
			// The right ID comes from the enum member's name through ToString, so renaming the
			// member changes the ID that is checked. This maintenance form requires the Stock
			// flag.
			if (!CanAccess(AccessRightStringId.STK_ADDRESS_OPEN.ToString()) || !myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GeneralMaint.Address.FormAddressMaintenance).AssemblyQualifiedName);
		}

		public void ARInvoiceEntry()
		{
			// CanAccess runs before the flag check. A user without the Account flag can therefore
			// still see an AppException message before the command returns.
			if (!CanAccess("AR_IV_OPEN") || !myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.ARInvoice.FormARInvoiceCmd).AssemblyQualifiedName);
		}

		public void ARReceivePayment()
		{
			if (!CanAccess("AR_PMT_OPEN") || !myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.ARPayment.FormARPaymentCmd).AssemblyQualifiedName);
		}

		public void ARDebitNoteEntry()
		{
			if (!CanAccess("AR_DN_OPEN") || !myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.ARDN.FormARDNCmd).AssemblyQualifiedName);
		}

		public void ARCreditNoteEntry()
		{
			if (!CanAccess("AR_CN_OPEN") || !myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.ARCN.FormARCNCmd).AssemblyQualifiedName);
		}

		public void ARRefundEntry()
		{
			if (!CanAccess("AR_RF_OPEN") || !myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.ARRefund.FormARRefundCmd).AssemblyQualifiedName);
		}

		public void ARAPContraEntry()
		{
			if (!CanAccess("AR_AP_CONTRA_OPEN") || !myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.Contra.FormContraCmd).AssemblyQualifiedName);
		}
		
		public void ARDepositEntry()
		{
			if (!CanAccess("AR_DP_OPEN") || !myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.ARDeposit.FormARDepositCmd).AssemblyQualifiedName);
		}

		public void APInvoiceEntry()
		{
			if (!CanAccess("AP_IV_OPEN") || !myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.APInvoice.FormAPInvoiceCmd).AssemblyQualifiedName);
		}

		public void APPayment()
		{
			if (!CanAccess("AP_PMT_OPEN") || !myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.APPayment.FormAPPaymentCmd).AssemblyQualifiedName);
		}

		public void APDebitNoteEntry()
		{
			if (!CanAccess("AP_DN_OPEN") || !myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.APDN.FormAPDNCmd).AssemblyQualifiedName);
		}

		public void APCreditNoteEntry()
		{
			if (!CanAccess("AP_CN_OPEN") || !myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.APCN.FormAPCNCmd).AssemblyQualifiedName);
		}

		public void APRefundEntry()
		{
			if (!CanAccess("AP_RF_OPEN") || !myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.APRefund.FormAPRefundCmd).AssemblyQualifiedName);
		}

		public void APDepositEntry()
		{
			if (!CanAccess("AP_DP_OPEN") || !myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.APDeposit.FormAPDepositCmd).AssemblyQualifiedName);
		}

		/// <summary>
		/// A general-maintenance form that still requires the Account flag, unlike most maintenance
		/// commands in this group.
		/// </summary>
		public void PaymentMethodMaintenance()
		{
			if (!CanAccess("GM_PAYMENTMETHOD_OPEN") || !myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GeneralMaint.PaymentMethod.FormPaymentMethodMaintenance).AssemblyQualifiedName);
		}

		/// <summary>
		/// Agent, currency, terms and tax-type maintenance check only the access right. Users of
		/// either network type can open them.
		/// </summary>
		public void SalesAgentMaintenance()
		{
			if (!CanAccess("GM_SALES_AGENT_OPEN")) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GeneralMaint.SalesAgent.FormSalesAgentMaint).AssemblyQualifiedName);
		}

		public void PurchaseAgentMaintenance()
		{
			if (!CanAccess("GM_PURCHASE_AGENT_OPEN")) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GeneralMaint.PurchaseAgent.FormPurchaseAgentMaint).AssemblyQualifiedName);
		}

		public void CurrencyMaintenance()
		{
			if (!CanAccess("GM_CURRENCY_OPEN")) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GeneralMaint.Currency.FormCurrencyMaint).AssemblyQualifiedName);
		}

		public void TermsMaintenance()
		{
			if (!CanAccess("GM_CREDIT_TERM_OPEN")) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GeneralMaint.Terms.FormTermsMaintenance).AssemblyQualifiedName);
		}

		public void TaxTypeMaintenance()
		{
			if (!CanAccess("GM_TAXTYPE_OPEN")) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GeneralMaint.TaxType.FormTaxTypeMaintenance).AssemblyQualifiedName);
		}

        public void TariffMaintenance()
        {
            // Uses the enum name through ToString, as with the other AccessRightStringId checks
            // below.
            if (!CanAccess(AccessRightStringId.GM_TARIFF_OPEN.ToString())) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.GeneralMaint.Tariff.FormTariffMaint).AssemblyQualifiedName);
        }

		public void WithholdingTaxMaintenance()
		{
			if (!CanAccess(AccessRightStringId.GL_WT_OPEN.ToString())) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GeneralMaint.WithholdingTax.FormWithholdingTaxMaintenance).AssemblyQualifiedName);
		}

		public void TaxDocumentNoMaintenance()
		{
			if (!CanAccess("GM_TAXDOCUMENT_OPEN")) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GeneralMaint.TaxDocument.FormTaxDocumentMaint).AssemblyQualifiedName);
		}

		public void JournalTypeMaintenance()
		{
			// Journal type maintenance is gated by the Account flag as well as the right.
			if (!CanAccess("GM_JETYPE_OPEN") || !myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GeneralMaint.JournalType.FormJournalMaint).AssemblyQualifiedName);
		}
        
        /// <summary>
        /// Calls ThreadForm directly because the form needs a second constructor argument. One
        /// ProjectType instance is created only to get its type, and a second one is the argument
        /// itself, so the form receives the type's default value.
        /// </summary>
        public void ProjectMaintenance()
        {
            if (!CanAccess("GM_PROJECT_OPEN")) return;
            new ThreadForm(typeof(CYDETOR.TelroNex.GeneralMaint.Project.FormProjectMaintenance).AssemblyQualifiedName,
						   new[] { myDBSetting.GetType(), new TelroNex.GeneralMaint.Project.ProjectType().GetType() },
						   new Object[] { myDBSetting, new TelroNex.GeneralMaint.Project.ProjectType() },
						   new ThreadForm.InitForm(this.InitForm)).Show();
        }

		/// <summary>
		/// Same form as ProjectMaintenance, but checked against a separate right, GM_DEPT_OPEN.
		/// </summary>
		public void DepartmentMaintenance()
		{
			if (!CanAccess("GM_DEPT_OPEN")) return;
            // Departments are kept by the project maintenance window, opened for ProjectType.Department.
            new ThreadForm(typeof(CYDETOR.TelroNex.GeneralMaint.Project.FormProjectMaintenance).AssemblyQualifiedName,
						   new[] { myDBSetting.GetType(), typeof(TelroNex.GeneralMaint.Project.ProjectType) },
						   new Object[] { myDBSetting, TelroNex.GeneralMaint.Project.ProjectType.Department },
						   new ThreadForm.InitForm(this.InitForm)).Show();
		}

		public void MemberMaintenance()
		{
			// Member, member type and race maintenance require the Stock flag.
			if (!CanAccess("GM_MEMBER_OPEN") || !myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GeneralMaint.MemberMaintenance.FormMemberMaintenance).AssemblyQualifiedName);
		}

		public void MemberTypeMaintenance()
		{
			if (!CanAccess("GM_MEMBERTYPE_OPEN") || !myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GeneralMaint.MemberTypeMaintenance.FormMemberTypeMaintenance).AssemblyQualifiedName);
		}

		public void RaceMaintenance()
		{
			if (!CanAccess("GM_RACE_OPEN") || !myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GeneralMaint.RaceMaintenance.FormRaceMaintenance).AssemblyQualifiedName);
		}

		/// <summary>
		/// GL commands from here on require the Account flag in addition to their rights.
		/// </summary>
		public void FixedAssetDisposalEntry()
		{
			if (!CanAccess("GL_FADISPOSAL_OPEN") || !myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GL.FADisposal.FormFADisposal).AssemblyQualifiedName);
		}

		public void AccountMaintenance()
		{
			if (!CanAccess("GL_ACC_OPEN") || !myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GL.AccountMaintenance.FormAccountMaintenance).AssemblyQualifiedName);
		}

		public void GenerateIRASAuditFile()
		{
			if (!CanAccess("GL_IAF_OPEN") || !myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Iras.FormIRAS).AssemblyQualifiedName);
		}

		public void GSTProcessor()
		{
			if (!CanAccess(AccessRightStringId.GST_INPUT_OUTPUT_OPEN.ToString()) || !myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GSTProcessor.FormGSTProcessorCmd).AssemblyQualifiedName);
		}

		public void GSTInstantInfo()
		{
			if (!CanAccess(AccessRightStringId.GST_INSTANTINFO_OPEN.ToString()) || !myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GSTProcessor.FormGSTInstantInfo).AssemblyQualifiedName);
		}

		/// <summary>
		/// Opens the settings form modally on the calling thread instead of through ThreadForm, so
		/// InitForm does not run for it and it is not merged into the menu.
		/// </summary>
		public void GSTSettings()
		{
			if (!CanAccess(AccessRightStringId.SY_GSTProcessor_OPEN.ToString()) || !myIsAccountNetworkUserType) return;

			// The using block disposes the dialog once ShowDialog returns.
			using (CYDETOR.TelroNex.GL.GSTSetting.FormGSTSetting f = new CYDETOR.TelroNex.GL.GSTSetting.FormGSTSetting(myDBSetting))
			{
				f.ShowDialog();
			}
		}

		public void GSTPartialExemption()
		{
			if (!CanAccess(AccessRightStringId.GST_PARTIALEXEMPTION_OPEN.ToString()) || !myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GSTProcessor.FormGSTPartialExemptionMaint).AssemblyQualifiedName);
		}

		public void GSTCapitalGoodsMaintenance()
		{
			if (!CanAccess(AccessRightStringId.GST_CAPITALGOODS_OPEN.ToString()) || !myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GSTProcessor.FormGSTCapitalGoodsCmd).AssemblyQualifiedName);
		}

		public void GSTCapitalGoodsAdjustmentSchedule()
		{
			if (!CanAccess(AccessRightStringId.GST_CAPITALGOODS_ADJ_SCHEDULE_OPEN.ToString()) || !myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GSTProcessor.FormGSTCapitalGoodsAdjustmentSchedule).AssemblyQualifiedName);
		}

		/// <summary>
		/// Tax payment collection and the outstanding service tax listing use GST_ rights and the
		/// Account flag.
		/// </summary>
		public void TaxPaymentCollection()
		{
			if (!CanAccess(AccessRightStringId.GST_TPC.ToString()) || !myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GL.TaxPaymentCollection.FormTaxPaymentCollection).AssemblyQualifiedName);
		}

		public void OutstandingServiceTaxListing()
		{
			if (!CanAccess(AccessRightStringId.GST_OSTLIST.ToString()) || !myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GL.OutstandingServiceTaxListing.FormOutstandingServiceTaxListing).AssemblyQualifiedName);
		}

		/// <summary>
		/// The SST commands mirror the GST ones: each has an enum right from AccessRightStringId
		/// plus the Account flag.
		/// </summary>
		public void SSTProcessor()
		{
			if (!CanAccess(AccessRightStringId.SST_INPUT_OUTPUT_OPEN.ToString()) || !myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.SSTProcessor.FormSSTProcessorCmd).AssemblyQualifiedName);
		}

		public void SSTInstantInfo()
		{
			if (!CanAccess(AccessRightStringId.SST_INSTANTINFO_OPEN.ToString()) || !myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.SSTProcessor.FormSSTInstantInfo).AssemblyQualifiedName);
		}

		public void SST02AGenerator()
		{
			if (!CanAccess(AccessRightStringId.SST_02_OPEN.ToString()) || !myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.SSTProcessor.FormSST02AGenerator).AssemblyQualifiedName);
		}

		/// <summary>
		/// Works like GSTSettings: a modal dialog that bypasses ThreadForm and is disposed after it
		/// closes.
		/// </summary>
		public void SSTSettings()
		{
			if (!CanAccess(AccessRightStringId.SY_SSTProcessor_OPEN.ToString()) || !myIsAccountNetworkUserType) return;

			using (CYDETOR.TelroNex.GL.SSTSetting.FormSSTSetting f = new CYDETOR.TelroNex.GL.SSTSetting.FormSSTSetting(myDBSetting))
			{
				f.ShowDialog();
			}
		}

		/// <summary>
		/// Debtor and creditor maintenance, and their type and note-type forms below, check only
		/// the right, with no network flag.
		/// </summary>
		public void DebtorMaint()
		{
			if (!CanAccess("AR_DEBTOR_MAINTENANCE_OPEN")) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.Debtor.FormDebtorCmd).AssemblyQualifiedName);
		}

		public void CreditorMaint()
		{
			if (!CanAccess("AP_CREDITOR_MAINTENANCE_OPEN")) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.Creditor.FormCreditorCmd).AssemblyQualifiedName);
		}

		public void DebtorTypeMaintenance()
		{
			if (!CanAccess("GM_DEBTORTYPE_OPEN")) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GeneralMaint.DebtorType.FormDebtorTypeMaint).AssemblyQualifiedName);
		}

		public void CreditorTypeMaintenance()
		{
			if (!CanAccess("GM_CREDITORTYPE_OPEN")) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GeneralMaint.CreditorType.FormCreditorTypeMaint).AssemblyQualifiedName);
		}

		public void DNTypeMaintenance()
		{
			if (!CanAccess("GM_DNTYPE_OPEN")) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GeneralMaint.DNType.FormDebitNoteTypeMaint).AssemblyQualifiedName);
		}

		public void CNTypeMaintenance()
		{
			if (!CanAccess("GM_CNTYPE_OPEN")) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GeneralMaint.CNType.FormCreditNoteTypeMaint).AssemblyQualifiedName);
		}

		/// <summary>
		/// A login ID equal to "ADMIN" skips the right check entirely. Other users need
		/// GM_USER_OPEN.
		/// </summary>
		public void UsersMaintenance()
		{
			// The comparison is an ordinal, case-sensitive string comparison, so "admin" still
			// goes through CanAccess.
			if (myUserAuthentication.LoginUserID !=  "ADMIN")			
				if (!CanAccess("GM_USER_OPEN")) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GeneralMaint.UsersMaintenance.FormUsersMaintenance).AssemblyQualifiedName);
		}

		/// <summary>
		/// Both branches open a class named FormItemCmd, but from two different namespaces. Which
		/// one is used depends on a database registry flag.
		/// </summary>
		public void ItemMaintenance()
		{
			if (!CanAccess("STK_ITEM_OPEN") || !myIsStockNetworkUserType) return;
			// The registry is read on every call, so changing the flag takes effect the next time
			// the command runs.
			if (DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Compatibility.UseNewItemMaintenance()))
			{
				LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.Item.FormItemCmd).AssemblyQualifiedName);
			}
			else
				LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.OldItem.FormItemCmd).AssemblyQualifiedName);

		}

		/// <summary>
		/// Sales and invoicing documents from here on require the Stock flag along with their
		/// INV_SALES_ or INV_ rights.
		/// </summary>
		public void BonusPointAdjustment()
		{
			if (!CanAccess("INV_BP_ADJ_OPEN") || !myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Sales.BonusPointAdjustment.FormBonusPointAdjustmentCmd).AssemblyQualifiedName);
		}

		public void Quotation()
		{
			if (!CanAccess("INV_SALES_QT_OPEN") || !myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Sales.Quotation.FormQuotationCmd).AssemblyQualifiedName);
		}

		public void SalesOrder()
		{
			if (!CanAccess("INV_SALES_SO_OPEN") || !myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Sales.SalesOrder.FormSalesOrderCmd).AssemblyQualifiedName);
		}

		public void DeliveryOrder()
		{
			if (!CanAccess("INV_SALES_DO_OPEN") || !myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder.FormDeliveryOrderCmd).AssemblyQualifiedName);
		}

		public void Invoice()
		{
			if (!CanAccess("INV_SALES_IV_OPEN") || !myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Sales.Invoice.FormInvoiceCmd).AssemblyQualifiedName);
		}

		public void CashSale()
		{
			if (!CanAccess("INV_SALES_CS_OPEN") || !myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Sales.CashSale.FormCashSaleCmd).AssemblyQualifiedName);
		}

		public void DebitNote()
		{
			if (!CanAccess("INV_SALES_DN_OPEN") || !myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Sales.DebitNote.FormDebitNoteCmd).AssemblyQualifiedName);
		}

		public void CreditNote()
		{
			if (!CanAccess("INV_SALES_CN_OPEN") || !myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Sales.CreditNote.FormCreditNoteCmd).AssemblyQualifiedName);
		}

		public void CancelSO()
		{
			if (!CanAccess("INV_SALES_XS_OPEN") || !myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Sales.CancelSO.FormCancelSOCmd).AssemblyQualifiedName);
		}

		public void DeliveryReturn()
		{
			if (!CanAccess("INV_SALES_DR_OPEN") || !myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Sales.DeliveryReturn.FormDeliveryReturnCmd).AssemblyQualifiedName);
		}

		public void Consignment()
		{
			if (!CanAccess("INV_SALES_CSGN_OPEN") || !myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Sales.Consignment.FormConsignmentCmd).AssemblyQualifiedName);
		}

		/// <summary>
		/// Purchase documents follow the same pattern, using INV_PURCHASE_ rights and the Stock
		/// flag.
		/// </summary>
		public void RequestQuotation()
		{
			if (!CanAccess("INV_PURCHASE_RQ_OPEN") || !myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Purchase.RequestQuotation.FormRequestQuotationCmd).AssemblyQualifiedName);
		}

		public void PurchaseOrder()
		{
			if (!CanAccess("INV_PURCHASE_PO_OPEN") || !myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder.FormPurchaseOrderCmd).AssemblyQualifiedName);
		}

		public void GoodsReceive()
		{
			if (!CanAccess("INV_PURCHASE_GR_OPEN") || !myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote.FormGoodsReceivedNoteCmd).AssemblyQualifiedName);
		}

		public void PurchaseInvoice()
		{
			if (!CanAccess("INV_PURCHASE_PI_OPEN") || !myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice.FormPurchaseInvoiceCmd).AssemblyQualifiedName);
		}

		public void CashPurchase()
		{
			if (!CanAccess("INV_PURCHASE_CP_OPEN") || !myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase.FormCashPurchaseCmd).AssemblyQualifiedName);
		}

		public void PurchaseReturn()
		{
			if (!CanAccess("INV_PURCHASE_PR_OPEN") || !myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn.FormPurchaseReturnCmd).AssemblyQualifiedName);
		}

		public void CancelPO()
		{
			if (!CanAccess("INV_PURCHASE_XP_OPEN") || !myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Purchase.CancelPO.FormCancelPOCmd).AssemblyQualifiedName);
		}

		public void GoodsReturn()
		{
			if (!CanAccess("INV_PURCHASE_GT_OPEN") || !myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn.FormGoodsReturnCmd).AssemblyQualifiedName);
		}

		public void SupplierConsignment()
		{
			if (!CanAccess("INV_PURCHASE_CSGN_OPEN") || !myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment.FormSupplierConsignmentCmd).AssemblyQualifiedName);
		}

		/// <summary>
		/// Stock transactions require STK_ rights and the Stock flag.
		/// </summary>
		public void StockAdjustment()
		{
			if (!CanAccess("STK_ADJ_OPEN") || !myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.StockAdjustment.FormStockAdjustmentCmd).AssemblyQualifiedName);
		}

		public void StockIssue()
		{
			if (!CanAccess("STK_ISS_OPEN") || !myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.StockIssue.FormStockIssueCmd).AssemblyQualifiedName);
		}

		public void StockReceive()
		{
			if (!CanAccess("STK_RCV_OPEN") || !myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.StockReceive.FormStockReceiveCmd).AssemblyQualifiedName);
		}

		public void StockWriteOff()
		{
			if (!CanAccess("STK_WOFF_OPEN") || !myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.StockWriteOff.FormStockWriteOffCmd).AssemblyQualifiedName);
		}

		public void StockUOMConversion()
		{
			if (!CanAccess("STK_UConv_OPEN") || !myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.StockUOMConversion.FormStockUOMConversionCmd).AssemblyQualifiedName);
		}

		public void StockUpdateCost()
		{
			if (!CanAccess("STK_UCost_OPEN") || !myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.StockUpdateCost.FormStockUpdateCostCmd).AssemblyQualifiedName);
		}

		public void StockTransfer()
		{
			if (!CanAccess("STK_XFER_OPEN") || !myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.StockTransfer.FormStockTransferCmd).AssemblyQualifiedName);
		}

		/// <summary>
		/// The form comes from the Manufacturing namespace, but the command is gated by an STK_
		/// right.
		/// </summary>
		public void StockAssembly()
		{
			if (!CanAccess("STK_ASM_OPEN") || !myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Manufacturing.StockAssembly.FormStockAssemblyCmd).AssemblyQualifiedName);
		}

		/// <summary>
		/// Assembly orders use an MF_ right and still require the Stock flag.
		/// </summary>
		public void StockAssemblyOrder()
		{
			if (!CanAccess("MF_ASMORDER_OPEN") || !myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder.FormStockAssemblyOrderCmd).AssemblyQualifiedName);
		}

		/// <summary>
		/// The GL report commands require their GL_REPORT_ rights and the Account flag.
		/// </summary>
		public void Ledger()
		{
			if (!CanAccess("GL_REPORT_LEDGER_OPEN") || !myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GL.Ledger.FormLedger).AssemblyQualifiedName);
		}

		/// <summary>
		/// Same gate as Ledger, with its own right ID.
		/// </summary>
		public void JournalOfTransaction()
		{
			if (!CanAccess("GL_REPORT_JE_TRX_OPEN") || !myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GL.JournalOfTransaction.FormJournalOfTransaction).AssemblyQualifiedName);
		}
	}
}
