using System;
using System.Collections.Generic;
using System.ComponentModel;
using CYDETOR.Data;
using CYDETOR.LCP;

namespace CYDETOR.TelroNex.Controller
{
    /// <summary>
    /// The modules and user counts the account book's licence grants, and which of them the book
    /// has switched on. One instance per account book lives in LicenseControl.ModuleControl, which
    /// loads it from the registration code or the USB key.
    /// A licence module is a string of bits; bit n grants the module whose ModuleOptions value is
    /// 2^n (GL is bit 0, AR bit 1, ... AccountantEdition bit 55). Without a licence the decrypter
    /// accepts, the book is unregistered: no module is granted and one network user is allowed,
    /// as SetLCPModule leaves it.
    /// </summary>
    public class ModuleController
    {
        private class Listener
        {
            internal ModuleControllerListenerDelegate myDelegate;
            internal Component myOwner;
        }

        private readonly Dictionary<ModuleOptions, Module> myModules = new Dictionary<ModuleOptions, Module>();
        private readonly List<Module> myModuleList = new List<Module>();
        private readonly Module myMultiUOM;
        private readonly List<Listener> myListeners = new List<Listener>();
        private bool myIsRegistered;
        private CountryOption myCountry = CountryOption.International;
        private int myNetworkUsers = 1;
        private int myInternetUsers;
        private int myAccountOnlyNetworkUsers;
        private int myStockOnlyNetworkUsers;

        /// <summary>
        /// Every module is present and chosen on, and none is granted, so nothing is enabled until
        /// a licence is applied.
        /// </summary>
        public ModuleController()
        {
            foreach (ModuleOptions option in Enum.GetValues(typeof(ModuleOptions)))
            {
                if (option == ModuleOptions.None)
                    continue;
                Module module = new Module(option.ToString(), option, true, true, false);
                myModules[option] = module;
                myModuleList.Add(module);
            }
            myMultiUOM = new CombinedModule("MultiUOM", myModules[ModuleOptions.BasicMultiUOM], myModules[ModuleOptions.AdvancedMultiUOM]);
        }

        private Module GetModule(ModuleOptions option)
        {
            return myModules[option];
        }

        /// <summary>
        /// Every module, in ModuleOptions order.
        /// </summary>
        public Module[] Modules
        {
            get { return myModuleList.ToArray(); }
        }

        public Module this[ModuleOptions option]
        {
            get { return GetModule(option); }
        }

        #region Modules

        public Module GL { get { return GetModule(ModuleOptions.GL); } }

        public Module AR { get { return GetModule(ModuleOptions.AR); } }

        public Module AP { get { return GetModule(ModuleOptions.AP); } }

        public Module Project { get { return GetModule(ModuleOptions.Project); } }

        public Module Department { get { return GetModule(ModuleOptions.Department); } }

        public Module MultiCurrency { get { return GetModule(ModuleOptions.MultiCurrency); } }

        public Module AdvancedCurrency { get { return GetModule(ModuleOptions.AdvancedCurrency); } }

        public Module MultiLocationStock { get { return GetModule(ModuleOptions.MultiLocationStock); } }

        public Module AdvancedMultiUOM { get { return GetModule(ModuleOptions.AdvancedMultiUOM); } }

        public Module BatchNo { get { return GetModule(ModuleOptions.BatchNo); } }

        public Module BonusPoint { get { return GetModule(ModuleOptions.BonusPoint); } }

        public Module FOC { get { return GetModule(ModuleOptions.FOC); } }

        public Module BOM { get { return GetModule(ModuleOptions.BOM); } }

        public Module Consignment { get { return GetModule(ModuleOptions.Consignment); } }

        public Module Sales { get { return GetModule(ModuleOptions.Sales); } }

        public Module Purchase { get { return GetModule(ModuleOptions.Purchase); } }

        public Module Stock { get { return GetModule(ModuleOptions.Stock); } }

        public Module AdvancedFinancialReport { get { return GetModule(ModuleOptions.AdvancedFinancialReport); } }

        public Module FilterByAgent { get { return GetModule(ModuleOptions.FilterByAgent); } }

        public Module SerialNo { get { return GetModule(ModuleOptions.SerialNo); } }

        public Module RemoteCreditControl { get { return GetModule(ModuleOptions.RemoteCreditControl); } }

        public Module LandingCost { get { return GetModule(ModuleOptions.LandingCost); } }

        public Module MultiDimensionalAnalysis { get { return GetModule(ModuleOptions.MultiDimensionalAnalysis); } }

        public Module UDF { get { return GetModule(ModuleOptions.UDF); } }

        public Module Scripting { get { return GetModule(ModuleOptions.Scripting); } }

        public Module ItemPackage { get { return GetModule(ModuleOptions.ItemPackage); } }

        public Module MultiDimensionalPriceBook { get { return GetModule(ModuleOptions.MultiDimensionalPriceBook); } }

        public Module SalesOrderProcessing { get { return GetModule(ModuleOptions.SalesOrderProcessing); } }

        public Module AssemblyOrderProcessing { get { return GetModule(ModuleOptions.AssemblyOrderProcessing); } }

        public Module POS { get { return GetModule(ModuleOptions.POS); } }

        public Module POSAccount { get { return GetModule(ModuleOptions.POSAccount); } }

        public Module PAInquiry { get { return GetModule(ModuleOptions.PAInquiry); } }

        public Module ExpressEdition { get { return GetModule(ModuleOptions.ExpressEdition); } }

        public Module Budget { get { return GetModule(ModuleOptions.Budget); } }

        public Module MultiLevelAssembly { get { return GetModule(ModuleOptions.MultiLevelAssembly); } }

        public Module BasicMultiUOM { get { return GetModule(ModuleOptions.BasicMultiUOM); } }

        public Module AccountEdition { get { return GetModule(ModuleOptions.AccountEdition); } }

        public Module BasicEdition { get { return GetModule(ModuleOptions.BasicEdition); } }

        public Module ProEdition { get { return GetModule(ModuleOptions.ProEdition); } }

        public Module PremiumEdition { get { return GetModule(ModuleOptions.PremiumEdition); } }

        public Module UltimateEdition { get { return GetModule(ModuleOptions.UltimateEdition); } }

        public Module ImportThirdPartyXml { get { return GetModule(ModuleOptions.ImportThirdPartyXml); } }

        public Module ExportGLARAP { get { return GetModule(ModuleOptions.ExportGLARAP); } }

        public Module ExportSalesPurchaseStock { get { return GetModule(ModuleOptions.ExportSalesPurchaseStock); } }

        public Module Unuse1 { get { return GetModule(ModuleOptions.Unuse1); } }

        public Module PADataEntry { get { return GetModule(ModuleOptions.PADataEntry); } }

        public Module PAExportByEmail { get { return GetModule(ModuleOptions.PAExportByEmail); } }

        public Module ActivityStream { get { return GetModule(ModuleOptions.ActivityStream); } }

        public Module API { get { return GetModule(ModuleOptions.API); } }

        public Module ConsolidatedFinancialReport { get { return GetModule(ModuleOptions.ConsolidatedFinancialReport); } }

        public Module UnrealizedGainLoss { get { return GetModule(ModuleOptions.UnrealizedGainLoss); } }

        public Module POSStock { get { return GetModule(ModuleOptions.POSStock); } }

        public Module FilterByAccount { get { return GetModule(ModuleOptions.FilterByAccount); } }

        public Module GSTPartialExemption { get { return GetModule(ModuleOptions.GSTPartialExemption); } }

        public Module GSTCapitalGoodsAdjustment { get { return GetModule(ModuleOptions.GSTCapitalGoodsAdjustment); } }

        public Module AccountantEdition { get { return GetModule(ModuleOptions.AccountantEdition); } }
        /// <summary>
        /// Multi-UOM is granted and on when its basic or advanced form is.
        /// </summary>
        public Module MultiUOM { get { return myMultiUOM; } }

        #endregion

        /// <summary>
        /// True only after a licence the decrypter accepted was applied.
        /// </summary>
        public bool IsRegistered
        {
            get { return myIsRegistered; }
        }

        public CountryOption Country
        {
            get { return myCountry; }
        }

        /// <summary>
        /// Full network users allowed, the signed-in user included; 1 for an unregistered book.
        /// </summary>
        public int NetworkUsers
        {
            get { return myNetworkUsers; }
        }

        public int InternetUsers
        {
            get { return myInternetUsers; }
        }

        public int AccountOnlyNetworkUsers
        {
            get { return myAccountOnlyNetworkUsers; }
        }

        public int StockOnlyNetworkUsers
        {
            get { return myStockOnlyNetworkUsers; }
        }

        /// <summary>
        /// The modules the book has chosen on, one bit each as in ModuleOptions, whether or not
        /// the licence grants them. It is what RegistryID.Misc.ModuleID stores.
        /// </summary>
        public ulong ModuleMask
        {
            get
            {
                ulong mask = 0;
                foreach (Module module in myModuleList)
                {
                    if (module.Selected)
                        mask |= (ulong)module.Option;
                }
                return mask;
            }
        }

        /// <summary>
        /// Applies a stored mask. 0 is the registry's default, meaning no choice was ever saved,
        /// and leaves every module chosen on.
        /// </summary>
        internal void SetModuleMask(ulong mask)
        {
            if (mask == 0)
                return;
            foreach (Module module in myModuleList)
                module.Enable = (mask & (ulong)module.Option) != 0;
        }

        /// <summary>
        /// Accounting or invoicing is on, as opposed to a POS-only book.
        /// </summary>
        public bool IsMainModuleEnable()
        {
            return GL.Enable || AR.Enable || AP.Enable || Sales.Enable || Purchase.Enable || Stock.Enable;
        }

        /// <summary>
        /// Invoicing with stock, the Express "Stock Invoicing" package: Stock together with sales
        /// or purchase.
        /// </summary>
        public bool IsStockInvoicingEnable()
        {
            return Stock.Enable && (Sales.Enable || Purchase.Enable);
        }

        private DateTime myExpiryDate = DateTime.MinValue;

        /// <summary>
        /// The date a registered book's licence ends; MinValue when it has none. Where a code
        /// carries an expiry is part of the vendor's code format, which this project does not
        /// have, so no licence applied here sets one.
        /// </summary>
        public DateTime ExpiryDate
        {
            get { return myExpiryDate; }
        }

        /// <summary>
        /// The modules of an edition, as the licence windows lay them out. Which modules make an
        /// edition is not in the tree, so both lists hold what the licence store grants (whatever
        /// the edition asked for): the core modules (GL, AR, AP, Sales, Purchase, Stock and the
        /// edition modules) as standard, every other granted module as additional. An
        /// unregistered book gets none.
        /// </summary>
        public void GetEditionModules(DBSetting dbSetting, ApplicationEdition edition, out List<Module> standardModules, out List<Module> additionalModules)
        {
            standardModules = new List<Module>();
            additionalModules = new List<Module>();
            if (!myIsRegistered)
                return;
            foreach (Module module in myModuleList)
            {
                if (!module.Has)
                    continue;
                ModuleOptions option = module.Option;
                bool core = option == ModuleOptions.GL || option == ModuleOptions.AR || option == ModuleOptions.AP
                    || option == ModuleOptions.Sales || option == ModuleOptions.Purchase || option == ModuleOptions.Stock
                    || option.ToString().EndsWith("Edition");
                if (core)
                    standardModules.Add(module);
                else
                    additionalModules.Add(module);
            }
        }

        /// <summary>
        /// Grants the modules of a licence. An invalid licence resets everything to the
        /// unregistered state, so a later invalid code clears an earlier registration.
        /// </summary>
        internal void SetLCPModule(LCPModule lcpModule)
        {
            myExpiryDate = DateTime.MinValue;
            if (lcpModule != null && lcpModule.IsValid)
            {
                myIsRegistered = true;
                myCountry = GetCountryOption(lcpModule);
                foreach (Module module in myModuleList)
                    module.SetHas(lcpModule.IsModuleEnable(BitIndex(module.Option)));
            }
            else
            {
                myIsRegistered = false;
                myCountry = CountryOption.International;
                foreach (Module module in myModuleList)
                    module.SetHas(false);
                SetUserLimits(1, 0, 0, 0);
            }
        }

        /// <summary>
        /// User counts of a registered book. An unregistered book keeps one network user and no
        /// others, whatever is passed.
        /// </summary>
        internal void SetUserLimits(int networkUsers, int internetUsers, int accountOnlyNetworkUsers, int stockOnlyNetworkUsers)
        {
            if (!myIsRegistered)
            {
                networkUsers = 1;
                internetUsers = 0;
                accountOnlyNetworkUsers = 0;
                stockOnlyNetworkUsers = 0;
            }
            myNetworkUsers = Math.Max(networkUsers, 0);
            myInternetUsers = Math.Max(internetUsers, 0);
            myAccountOnlyNetworkUsers = Math.Max(accountOnlyNetworkUsers, 0);
            myStockOnlyNetworkUsers = Math.Max(stockOnlyNetworkUsers, 0);
        }

        private static int BitIndex(ModuleOptions option)
        {
            ulong value = (ulong)option;
            int index = 0;
            while (value > 1)
            {
                value >>= 1;
                index++;
            }
            return index;
        }

        /// <summary>
        /// The country a licence was issued for. Where a code carries its country is part of the
        /// vendor's code format, which this project does not have, so every licence reads as
        /// International, the same value an unregistered book has.
        /// </summary>
        public static CountryOption GetCountryOption(LCPModule lcpModule)
        {
            return CountryOption.International;
        }

        #region Listeners

        public void AddListener(ModuleControllerListenerDelegate listener)
        {
            AddListener(listener, null);
        }

        /// <summary>
        /// With an owner, the listener is removed when the owner is disposed, so a closed form is
        /// never called.
        /// </summary>
        public void AddListener(ModuleControllerListenerDelegate listener, Component owner)
        {
            if (listener == null)
                return;
            Listener entry = new Listener();
            entry.myDelegate = listener;
            entry.myOwner = owner;
            lock (myListeners)
                myListeners.Add(entry);
            if (owner != null)
                owner.Disposed += delegate { RemoveListener(listener); };
        }

        public void RemoveListener(ModuleControllerListenerDelegate listener)
        {
            if (listener == null)
                return;
            lock (myListeners)
                myListeners.RemoveAll(delegate(Listener entry) { return entry.myDelegate == listener; });
        }

        /// <summary>
        /// Calls every listener with this controller, on the caller's thread; listeners that
        /// touch controls marshal to their own thread.
        /// </summary>
        public void NotifyListener()
        {
            Listener[] listeners;
            lock (myListeners)
                listeners = myListeners.ToArray();
            foreach (Listener entry in listeners)
                entry.myDelegate(this);
        }

        #endregion
    }
}
