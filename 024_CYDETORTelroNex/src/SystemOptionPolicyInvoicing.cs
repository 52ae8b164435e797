/*
 * Works out the invoicing behaviour flags for one document type code given at construction:
 * posting to GL and stock, editing unit price, transferred documents and the posting choices, and
 * showing instant info and the summary footer. Update is the only place these are computed, and
 * the properties just return the cached fields. Update runs after login, on access-right changes
 * and on option changes from the SystemOptionPolicy, and at construction if a user is already
 * logged in. For each flag, a registry switch chooses between one global option value and a
 * per-document-type access right. A licensing check can bypass both and set fixed values.
 */
using System;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.RegistryID;

namespace CYDETOR.TelroNex
{
    using Misc = CYDETOR.TelroNex.RegistryID.Misc;
    /// <summary>
    /// One instance serves one document type. Until Update first runs, every flag keeps the default
    /// false.
    /// </summary>
    public class SystemOptionPolicyInvoicing : IDisposable
    {
        private SystemOptionPolicy mySystemOptionPolicy;
        private DBRegistry myReg;
        /// <summary>
        /// Update matches this code by exact, case-sensitive string equality. It is never
        /// reassigned, so changing the document type needs a new instance.
        /// </summary>
        private string myDocType;
        private bool myPostToGL;
        private bool myPostToStock;
        private bool myCanEditUnitPrice;
        private bool myCanEditTransferredDocuments;
        private bool myShowInstantInfo;
        private bool myShowSummaryFooter;
        /// <summary>
        /// True when the CanEditTransferredDocuments registry switch was 0, meaning the global
        /// option decided that flag rather than an access right. The fixed-value licensing branch
        /// in Update returns before this is set, so there it keeps whatever value it had before.
        /// </summary>
        private bool myUseCanEditTransferredDocumentsInOption;
        private bool myCanEditPostToGL;
        private bool myCanEditPostToStock;
        private AccessRightListenerDelegate myListener;
        private MethodInvoker myOptionsChangedListener;
        private Authentication.UserAuthentication myUserAuthentication;
        /// <summary>
        /// License module state. Update reads its edition and module flags on every run, before any
        /// registry lookups.
        /// </summary>
        private Controller.ModuleController myModuleController;

        internal SystemOptionPolicyInvoicing(DBSetting dbSetting, string docType, SystemOptionPolicy sop)
        {
            mySystemOptionPolicy = sop;
            myUserAuthentication = Authentication.UserAuthentication.GetOrCreate(dbSetting);
            myUserAuthentication.AfterLogin += new AfterLoginEventHandler(myUserAuthentication_AfterLogin);
            // The module controller is taken once here. Update reads its Has and Enable flags each
            // time it runs.
            myModuleController = LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController;

            myReg = DBRegistry.Create(dbSetting);
            myDocType = docType;
            // The same Update method is wrapped in two delegate types. Both instances are kept so
            // Dispose can pass the exact same objects to RemoveListener.
            myListener = new AccessRightListenerDelegate(Update);
            myUserAuthentication.AccessRight.AddListener(myListener);
            myOptionsChangedListener = new MethodInvoker(Update);
            sop.AddListener(myOptionsChangedListener);

            // Without a logged-in user no flags are computed here. The AfterLogin handler fills
            // them once a login happens.
            if (myUserAuthentication.IsLogin)
                Update();
        }

        /// <summary>
        /// Recomputes every flag after a login. This covers instances created before anyone logged
        /// in.
        /// </summary>
        private void myUserAuthentication_AfterLogin(DBSetting dbSetting)
        {
            Update();
        }        
       
        #region IDisposable Members

        public void Dispose()
        {
            // Each listener field is nulled after removal, so a second Dispose call finds both
            // null and does nothing.
            if (this.myListener != null)
            {
                myUserAuthentication.AccessRight.RemoveListener(myListener);
                myListener = null;
            }
            if (myOptionsChangedListener != null)
            {
                mySystemOptionPolicy.RemoveListener(myOptionsChangedListener);
                myOptionsChangedListener = null;
            }
        }

        #endregion


        /// <summary>
        /// Recomputes all flags in a fixed order. Each block reads its own registry switch, so one
        /// flag can come from the global option while another comes from access rights. Blocks do
        /// not depend on each other's results.
        /// </summary>
        private void Update()
        {
            // Licensing shortcut: in the express edition, or when POS stock is enabled while
            // purchase is not, the registry and access rights are ignored entirely. Every flag is
            // set to true except CanEditTransferredDocuments, which is false. The early return
            // skips all later blocks.
            if (myModuleController.ExpressEdition.Has || (myModuleController.POSStock.Enable && (myModuleController.Purchase.Enable == false)))
            {
                myPostToGL = true;
                myPostToStock = true;
                myCanEditUnitPrice = true;
                myCanEditTransferredDocuments = false;
                myShowInstantInfo = true;
                myShowSummaryFooter = true;
                myCanEditPostToGL = true;
                myCanEditPostToStock = true;
                return;
            }

            // Registry switch 0 means every document type uses the single global option value. Any
            // other value selects a per-type access right, queried with false as the second
            // argument. Example: switch 1 and type "CS" gives the result of
            // IsAccessible("INV_SALES_CS_POSTGL", false). Types with no right listed here, such as
            // "SO", get false.
            if (myReg.GetInt32(new RegistryID.SystemOptionPolicy.PostToGL()) == 0)
                myPostToGL = myReg.GetBoolean(new Misc.PostToGL());
            else if (myDocType == "IV")
                myPostToGL = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IV_POSTGL", false);
            else if (myDocType == "CS")
                myPostToGL = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_POSTGL", false);
            else if (myDocType == "CN")
                myPostToGL = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CN_POSTGL", false);
            else if (myDocType == "DN")
                myPostToGL = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DN_POSTGL", false);
            else if (myDocType == "PI")
                myPostToGL = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_POSTGL", false);
            else if (myDocType == "CP")
                myPostToGL = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_POSTGL", false);
            else if (myDocType == "PR")
                myPostToGL = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_POSTGL", false);
            else
                myPostToGL = false;

            // Covers the same seven types as the GL block plus DO, DR, GR and GT, each with its
            // own POSTSTOCK right. Any other type gets false when the switch is non-zero.
            if (myReg.GetInt32(new RegistryID.SystemOptionPolicy.PostToStock()) == 0)
                myPostToStock = myReg.GetBoolean(new Misc.PostToStock());
            else if (myDocType == "IV")
                myPostToStock = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IV_POSTSTOCK", false);
            else if (myDocType == "CS")
                myPostToStock = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_POSTSTOCK", false);
            else if (myDocType == "CN")
                myPostToStock = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CN_POSTSTOCK", false);
            else if (myDocType == "DN")
                myPostToStock = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DN_POSTSTOCK", false);
            else if (myDocType == "PI")
                myPostToStock = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_POSTSTOCK", false);
            else if (myDocType == "CP")
                myPostToStock = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_POSTSTOCK", false);
            else if (myDocType == "PR")
                myPostToStock = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_POSTSTOCK", false);
            else if (myDocType == "DO")
                myPostToStock = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DO_POSTSTOCK", false);
            else if (myDocType == "DR")
                myPostToStock = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DR_POSTSTOCK", false);
            else if (myDocType == "GR")
                myPostToStock = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_POSTSTOCK", false);
            else if (myDocType == "GT")
                myPostToStock = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GT_POSTSTOCK", false);
            else 
                myPostToStock = false;

            // Lists QT, SO, DO, IV, CS, CN, DN, XS, DR, RQ, PO, GR, PI, CP, PR, XP and GT, each
            // with its own EDIT_UNITPRICE right. Unlike the posting blocks, an unlisted type falls
            // through to true, so it stays editable when the switch is non-zero.
            if (myReg.GetInt32(new RegistryID.SystemOptionPolicy.CanEditUnitPrice()) == 0)
                myCanEditUnitPrice = myReg.GetBoolean(new Misc.CanEditUnitPrice());
            else if (myDocType == "QT")
                myCanEditUnitPrice = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_EDIT_UNITPRICE", false);
            else if (myDocType == "SO")
                myCanEditUnitPrice = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_SO_EDIT_UNITPRICE", false);
            else if (myDocType == "DO")
                myCanEditUnitPrice = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DO_EDIT_UNITPRICE", false);
            else if (myDocType == "IV")
                myCanEditUnitPrice = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IV_EDIT_UNITPRICE", false);
            else if (myDocType == "CS")
                myCanEditUnitPrice = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_EDIT_UNITPRICE", false);
            else if (myDocType == "CN")
                myCanEditUnitPrice = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CN_EDIT_UNITPRICE", false);
            else if (myDocType == "DN")
                myCanEditUnitPrice = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DN_EDIT_UNITPRICE", false);
            else if (myDocType == "XS")
                myCanEditUnitPrice = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_EDIT_UNITPRICE", false);
            else if (myDocType == "DR")
                myCanEditUnitPrice = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DR_EDIT_UNITPRICE", false);
            else if (myDocType == "RQ")
                myCanEditUnitPrice = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_RQ_EDIT_UNITPRICE", false);
            else if (myDocType == "PO")
                myCanEditUnitPrice = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_EDIT_UNITPRICE", false);
            else if (myDocType == "GR")
                myCanEditUnitPrice = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_EDIT_UNITPRICE", false);
            else if (myDocType == "PI")
                myCanEditUnitPrice = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_EDIT_UNITPRICE", false);
            else if (myDocType == "CP")
                myCanEditUnitPrice = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_EDIT_UNITPRICE", false);
            else if (myDocType == "PR")
                myCanEditUnitPrice = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_EDIT_UNITPRICE", false);
            else if (myDocType == "XP")
                myCanEditUnitPrice = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_XP_EDIT_UNITPRICE", false);
            else if (myDocType == "GT")
                myCanEditUnitPrice = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GT_EDIT_UNITPRICE", false);
            else
                myCanEditUnitPrice = true;

            // The switch result is stored in a field as well as used to branch here. That way
            // callers can read, through UseCanEditTransferredDocumentsInOption, whether the global
            // option or an access right decided this flag.
            myUseCanEditTransferredDocumentsInOption = myReg.GetInt32(new RegistryID.SystemOptionPolicy.CanEditTransferredDocuments()) == 0;
            if (myUseCanEditTransferredDocumentsInOption)
                myCanEditTransferredDocuments = myReg.GetBoolean(new Misc.CanEditTransferredDocuments());
            else if (myDocType == "QT")
                myCanEditTransferredDocuments = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_EDIT_TRANSFERRED_ITEMS", false);
            else if (myDocType == "SO")
                myCanEditTransferredDocuments = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_SO_EDIT_TRANSFERRED_ITEMS", false);
            else if (myDocType == "DO")
                myCanEditTransferredDocuments = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DO_EDIT_TRANSFERRED_ITEMS", false);
            else if (myDocType == "IV")
                myCanEditTransferredDocuments = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IV_EDIT_TRANSFERRED_ITEMS", false);
            else if (myDocType == "RQ")
                myCanEditTransferredDocuments = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_RQ_EDIT_TRANSFERRED_ITEMS", false);
            else if (myDocType == "PO")
                myCanEditTransferredDocuments = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_EDIT_TRANSFERRED_ITEMS", false);
            else if (myDocType == "GR")
                myCanEditTransferredDocuments = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_EDIT_TRANSFERRED_ITEMS", false);
            else if (myDocType == "PI")
                myCanEditTransferredDocuments = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_EDIT_TRANSFERRED_ITEMS", false);
            else
                myCanEditTransferredDocuments = false;

            // Uses the same type list as the unit-price block, with SHOW_IINFO rights. An unlisted
            // type defaults to true, so instant info stays visible.
            if (myReg.GetInt32(new RegistryID.SystemOptionPolicy.ShowInstantInfo()) == 0)
                myShowInstantInfo = myReg.GetBoolean(new Misc.ShowInstantInfo());
            else if (myDocType == "QT")
                myShowInstantInfo = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_SHOW_IINFO", false);
            else if (myDocType == "SO")
                myShowInstantInfo = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_SO_SHOW_IINFO", false);
            else if (myDocType == "DO")
                myShowInstantInfo = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DO_SHOW_IINFO", false);
            else if (myDocType == "IV")
                myShowInstantInfo = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IV_SHOW_IINFO", false);
            else if (myDocType == "CS")
                myShowInstantInfo = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_SHOW_IINFO", false);
            else if (myDocType == "CN")
                myShowInstantInfo = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CN_SHOW_IINFO", false);
            else if (myDocType == "DN")
                myShowInstantInfo = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DN_SHOW_IINFO", false);
            else if (myDocType == "XS")
                myShowInstantInfo = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_SHOW_IINFO", false);
            else if (myDocType == "DR")
                myShowInstantInfo = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DR_SHOW_IINFO", false);
            else if (myDocType == "RQ")
                myShowInstantInfo = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_RQ_SHOW_IINFO", false);
            else if (myDocType == "PO")
                myShowInstantInfo = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_SHOW_IINFO", false);
            else if (myDocType == "GR")
                myShowInstantInfo = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_SHOW_IINFO", false);
            else if (myDocType == "PI")
                myShowInstantInfo = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_SHOW_IINFO", false);
            else if (myDocType == "CP")
                myShowInstantInfo = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_SHOW_IINFO", false);
            else if (myDocType == "PR")
                myShowInstantInfo = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_SHOW_IINFO", false);
            else if (myDocType == "XP")
                myShowInstantInfo = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_XP_SHOW_IINFO", false);
            else if (myDocType == "GT")
                myShowInstantInfo = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GT_SHOW_IINFO", false);
            else
                myShowInstantInfo = true;

            // Same type list and default as the instant-info block, with SHOW_SUMMARY_FOOTER
            // rights. An unlisted type shows the footer.
            if (myReg.GetInt32(new RegistryID.SystemOptionPolicy.ShowSummaryFooter()) == 0)
                myShowSummaryFooter = myReg.GetBoolean(new Misc.ShowSummaryFooter());
            else if (myDocType == "QT")
                myShowSummaryFooter = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_SHOW_SUMMARY_FOOTER", false);
            else if (myDocType == "SO")
                myShowSummaryFooter = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_SO_SHOW_SUMMARY_FOOTER", false);
            else if (myDocType == "DO")
                myShowSummaryFooter = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DO_SHOW_SUMMARY_FOOTER", false);
            else if (myDocType == "IV")
                myShowSummaryFooter = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IV_SHOW_SUMMARY_FOOTER", false);
            else if (myDocType == "CS")
                myShowSummaryFooter = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_SHOW_SUMMARY_FOOTER", false);
            else if (myDocType == "CN")
                myShowSummaryFooter = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CN_SHOW_SUMMARY_FOOTER", false);
            else if (myDocType == "DN")
                myShowSummaryFooter = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DN_SHOW_SUMMARY_FOOTER", false);
            else if (myDocType == "XS")
                myShowSummaryFooter = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_SHOW_SUMMARY_FOOTER", false);
            else if (myDocType == "DR")
                myShowSummaryFooter = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DR_SHOW_SUMMARY_FOOTER", false);
            else if (myDocType == "RQ")
                myShowSummaryFooter = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_RQ_SHOW_SUMMARY_FOOTER", false);
            else if (myDocType == "PO")
                myShowSummaryFooter = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_SHOW_SUMMARY_FOOTER", false);
            else if (myDocType == "GR")
                myShowSummaryFooter = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_SHOW_SUMMARY_FOOTER", false);
            else if (myDocType == "PI")
                myShowSummaryFooter = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_SHOW_SUMMARY_FOOTER", false);
            else if (myDocType == "CP")
                myShowSummaryFooter = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_SHOW_SUMMARY_FOOTER", false);
            else if (myDocType == "PR")
                myShowSummaryFooter = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_SHOW_SUMMARY_FOOTER", false);
            else if (myDocType == "XP")
                myShowSummaryFooter = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_XP_SHOW_SUMMARY_FOOTER", false);
            else if (myDocType == "GT")
                myShowSummaryFooter = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GT_SHOW_SUMMARY_FOOTER", false);
            else
                myShowSummaryFooter = true;

            // Permission to change the post-to-GL choice covers the same seven types as the
            // PostToGL block, with EDIT_POSTGL rights. An unlisted type gets false.
            if (myReg.GetInt32(new RegistryID.SystemOptionPolicy.CanEditPostToGL()) == 0)
                myCanEditPostToGL = myReg.GetBoolean(new Misc.CanEditPostToGL());
            else if (myDocType == "IV")
                myCanEditPostToGL = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IV_EDIT_POSTGL", false);
            else if (myDocType == "CS")
                myCanEditPostToGL = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_EDIT_POSTGL", false);
            else if (myDocType == "CN")
                myCanEditPostToGL = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CN_EDIT_POSTGL", false);
            else if (myDocType == "DN")
                myCanEditPostToGL = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DN_EDIT_POSTGL", false);
            else if (myDocType == "PI")
                myCanEditPostToGL = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_EDIT_POSTGL", false);
            else if (myDocType == "CP")
                myCanEditPostToGL = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_EDIT_POSTGL", false);
            else if (myDocType == "PR")
                myCanEditPostToGL = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_EDIT_POSTGL", false);
            else
                myCanEditPostToGL = false;

            // Permission to change the post-to-stock choice covers the same eleven types as the
            // PostToStock block, with EDIT_POSTSTOCK rights. An unlisted type gets false.
            if (myReg.GetInt32(new RegistryID.SystemOptionPolicy.CanEditPostToStock()) == 0)
                myCanEditPostToStock = myReg.GetBoolean(new Misc.CanEditPostToStock());
            else if (myDocType == "IV")
                myCanEditPostToStock = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IV_EDIT_POSTSTOCK", false);
            else if (myDocType == "CS")
                myCanEditPostToStock = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_EDIT_POSTSTOCK", false);
            else if (myDocType == "CN")
                myCanEditPostToStock = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CN_EDIT_POSTSTOCK", false);
            else if (myDocType == "DN")
                myCanEditPostToStock = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DN_EDIT_POSTSTOCK", false);
            else if (myDocType == "PI")
                myCanEditPostToStock = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_EDIT_POSTSTOCK", false);
            else if (myDocType == "CP")
                myCanEditPostToStock = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_EDIT_POSTSTOCK", false);
            else if (myDocType == "PR")
                myCanEditPostToStock = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_EDIT_POSTSTOCK", false);
            else if (myDocType == "DO")
                myCanEditPostToStock = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DO_EDIT_POSTSTOCK", false);
            else if (myDocType == "DR")
                myCanEditPostToStock = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DR_EDIT_POSTSTOCK", false);
            else if (myDocType == "GR")
                myCanEditPostToStock = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_EDIT_POSTSTOCK", false);
            else if (myDocType == "GT")
                myCanEditPostToStock = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GT_EDIT_POSTSTOCK", false);
            else
                myCanEditPostToStock = false;
        }

        /// <summary>
        /// The properties read no registry or access right themselves. A value changes only when
        /// Update runs after one of the subscribed notifications.
        /// </summary>
        public bool PostToGL { get { return myPostToGL; } }        
        public bool PostToStock { get { return myPostToStock; } }        
        public bool CanEditUnitPrice { get { return myCanEditUnitPrice; } }        
        public bool CanEditTransferredDocuments { get { return myCanEditTransferredDocuments; } }
        public bool ShowInstantInfo { get { return myShowInstantInfo; } }
        public bool ShowSummaryFooter { get { return myShowSummaryFooter; } }
        /// <summary>
        /// Only meaningful after Update has passed the licensing shortcut at least once; otherwise
        /// it stays at its default false.
        /// </summary>
        public bool UseCanEditTransferredDocumentsInOption { get { return myUseCanEditTransferredDocumentsInOption; } }        
        public bool CanEditPostToGL { get { return myCanEditPostToGL; } }
        public bool CanEditPostToStock { get { return myCanEditPostToStock; } }
        
        /// <summary>
        /// Needs no instance: it builds a registry reader and fetches the authentication object on
        /// each call, then returns the registry switch ANDed with the SYS_BHV_FILTER_BY_LOCATION
        /// right. Nothing is cached, so each call reflects the current registry and rights. This
        /// uses the single-argument IsAccessible overload, unlike the per-document checks in
        /// Update.
        /// </summary>
        public static bool EnableFilterByCurrentUserLocationAccessRight(DBSetting dbSetting)
        {
            return DBRegistry.Create(dbSetting).GetBoolean(new RegistryID.SystemOptionPolicy.EnableFilterByCurrentUserLocationAccessRight()) &&
                Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("SYS_BHV_FILTER_BY_LOCATION");            
        }
    }
}
