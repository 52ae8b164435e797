/*
 * Declares post-login callbacks (one receives the database settings), access-right override and
 * listener callbacks, and four session-lookup outcomes.
 */
namespace CYDETOR.TelroNex.Authentication
{
    public delegate void AfterLoginEventHandler(CYDETOR.Data.DBSetting dbSetting);
    public delegate void AfterLoginDBSessionEventHandler();

    public delegate void AccessRightOverrideDelegate(string orgUserID, string newUserID, string cmdID);
    public delegate void AccessRightListenerDelegate();

    public enum SessionResult
    {
        SessionNotFound,
        SessionFound,
        DBError,
        OtherError
    }
}
