/*
 * Declares four login and password settings as BaseRegistryID subclasses with IDs 86017 to 86020,
 * every default an integer. System is imported for the Obsolete attribute on LoginExpiredMinute.
 */
using System;

using CYDETOR.Data;

namespace CYDETOR.TelroNex.RegistryID.Security
{
    # region MinimumPasswordChar Class
    public class MinimumPasswordCharID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 86017;
            myDefaultValue = 4;
        }
    }
    #endregion

    # region LoginExpiredMinute Class
    // Move to CYDETOR.TelroNex.Option.UserSecurityPolicy
    [Obsolete("Use CYDETOR.TelroNex.Option.UserSecurityPolicy class.")]
    public class LoginExpiredMinute : BaseRegistryID
    {
        /// <summary>
        /// Still assigns ID 86018 and a default even though the class is marked Obsolete.
        /// </summary>
        protected override void Init()
        {
            myID = 86018;
            myDefaultValue = 3;
        }
    }
    #endregion

    # region MaximumLoginTries Class
    public class MaximumLoginTries : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 86019;
            // Default 3, the same value LoginExpiredMinute assigns.
            myDefaultValue = 3;
        }
    }
    #endregion

    # region PasswordStrength Class
    public class PasswordStrength : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 86020;
            myDefaultValue = 0;
        }
    }
    #endregion
}
