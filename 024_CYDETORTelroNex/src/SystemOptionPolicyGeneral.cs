/*
 * Caches three boolean system options read from the database registry, and recomputes them when a
 * user logs in, when the user's access rights change, or when the owning SystemOptionPolicy
 * reports changed options. The constructor hooks the single Update method to all three sources. It
 * runs Update at once only if a user is already logged in, so before that the properties return
 * false. Dispose detaches the access-right and option listeners but leaves the AfterLogin
 * subscription in place.
 */
using System;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.RegistryID;

namespace CYDETOR.TelroNex
{
    public class SystemOptionPolicyGeneral : IDisposable
    {
        private SystemOptionPolicy mySystemOptionPolicy;
        private DBRegistry myReg;
        private bool myEnablePrintedDocumentAccessRight;
        private bool myEnableFilterByCurrentUserLocationAccessRight;
        private bool myEnableFilterByCurrentUserLocationInDataEntry;
        private AccessRightListenerDelegate myListener;
        private MethodInvoker myOptionsChangedListener;
        private CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

        internal SystemOptionPolicyGeneral(DBSetting dbSetting, SystemOptionPolicy sop)
        {
            mySystemOptionPolicy = sop;
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            myUserAuthentication.AfterLogin += new AfterLoginEventHandler(myUserAuthentication_AfterLogin);
            
            myReg = DBRegistry.Create(dbSetting);
            // The same Update method is wrapped in two delegate types. Both instances are kept in
            // fields so Dispose can hand the exact same objects back to RemoveListener.
            myListener = new AccessRightListenerDelegate(Update);
            myUserAuthentication.AccessRight.AddListener(myListener);
            myOptionsChangedListener = new MethodInvoker(Update);
            sop.AddListener(myOptionsChangedListener);

            if (myUserAuthentication.IsLogin)
                Update();
        }

        private void myUserAuthentication_AfterLogin(DBSetting dbSetting)
        {
            Update();
        }
        
        #region IDisposable Members

        public void Dispose()
        {
            // Nulling each field after removal makes a second Dispose call do nothing.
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
        
        
        private void Update()
        {
            myEnablePrintedDocumentAccessRight = myReg.GetBoolean(new RegistryID.SystemOptionPolicy.EnablePrintedDocumentAccessRight());
            // Both the registry switch and the SYS_BHV_FILTER_BY_LOCATION access right must be
            // true; either one false gives false.
            myEnableFilterByCurrentUserLocationAccessRight = myReg.GetBoolean(new RegistryID.SystemOptionPolicy.EnableFilterByCurrentUserLocationAccessRight()) &&
                myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_FILTER_BY_LOCATION");
            myEnableFilterByCurrentUserLocationInDataEntry = myReg.GetBoolean(new RegistryID.SystemOptionPolicy.EnableFilterByCurrentUserLocationInDataEntry());                
        }

        public bool EnablePrintedDocumentAccessRight
        {
            get { return myEnablePrintedDocumentAccessRight; }
        }
        public bool EnableFilterByCurrentUserLocationAccessRight
        {
            get { return myEnableFilterByCurrentUserLocationAccessRight; }
        }
        public bool EnableFilterByCurrentUserLocationInDataEntry
        {
            // The data-entry filter needs the combined location-filter flag as well as its own
            // registry value. For example, registry true but access right denied gives false.
            get { return myEnableFilterByCurrentUserLocationAccessRight && myEnableFilterByCurrentUserLocationInDataEntry; }            
        }
    }
}
