/*
 * Holds the state and checks shared by every visibility class. The constructor gathers the module
 * licence, user authentication and general settings for one database setting. CanShow,
 * IsAccountNetworkUserType and IsStockNetworkUserType turn that state into the building blocks
 * that the subclasses join with AND.
 */
using CYDETOR.Data;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.Controller.FunctionVisibility
{
    public class BaseFunctionVisibility
    {
        protected DBSetting myDBSetting;
        protected ModuleController myModuleController;
        protected UserAuthentication myUserAuthentication;
        protected GeneralSetting myGeneralSetting;

        internal BaseFunctionVisibility(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myModuleController = ModuleControl.GetOrCreate(dbSetting).ModuleController;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting); 
            myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
        }

        protected bool CanShow(string cmdID)
        {
            // A user with no access-right object sees nothing: every CanShow call returns false
            // instead of failing.
            if (myUserAuthentication.AccessRight == null)
                return false;           
            return myUserAuthentication.AccessRight.IsAccessible(cmdID);
        }
        protected bool IsAccountNetworkUserType()
        {
            // Full counts as both an account and a stock user type, while AccountOnly and
            // StockOnly each pass only one of the two checks.
            return  myUserAuthentication.NetworkUserType == CYDETOR.TelroNex.LicenseControl.NetworkUserType.AccountOnly ||  myUserAuthentication.NetworkUserType == CYDETOR.TelroNex.LicenseControl.NetworkUserType.Full;
        }
        protected bool IsStockNetworkUserType()
        {
            return  myUserAuthentication.NetworkUserType == CYDETOR.TelroNex.LicenseControl.NetworkUserType.Full || myUserAuthentication.NetworkUserType == CYDETOR.TelroNex.LicenseControl.NetworkUserType.StockOnly;
        }

    }
}
