/*
 * Returns a fixed, hard-coded string as the application's default password.
 */
using System;

namespace CYDETOR.TelroNex.MUTto7fYmVYY
{
    public class DefaultPassword
    {
        public static String GetTelroNexPassword()
        {
            return "DEFAULT_PASSWORD_PLACEHOLDER";
        }
    }
}
