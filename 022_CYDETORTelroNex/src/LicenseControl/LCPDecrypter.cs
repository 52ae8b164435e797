using System;

namespace CYDETOR.LCP
{
    /// <summary>
    /// Checks a registration code against the identity it was issued for (company name and
    /// address 1, a dongle serial, or a plug-in GUID) and returns the modules it grants. The
    /// vendor's decoding of registration codes is not part of this project and none is written
    /// here: every code is refused, so Decrypt always returns a module that is not valid and the
    /// book stays unregistered. Licence checks therefore stay in force; nothing is granted
    /// without a code the vendor's decrypter accepts.
    /// </summary>
    public static class LCPDecrypter
    {
        /// <summary>
        /// The identity the version 1.8 codes are issued for. Company name and address are joined
        /// with a separator, so "AB" + "C" and "A" + "BC" stay different identities.
        /// </summary>
        public static string CreateNewLCPIdentity(string companyName, string address1)
        {
            return (companyName == null ? "" : companyName) + "\n" + (address1 == null ? "" : address1);
        }

        /// <summary>
        /// Refuses every code (see the class remarks); the result is never null.
        /// </summary>
        public static LCPModule Decrypt(string identity, string registrationCode)
        {
            return new LCPModule("");
        }
    }

    /// <summary>
    /// The decrypter of version 1.5/1.6 codes, whose identity is company name plus address 1 with
    /// nothing between. Like LCPDecrypter it refuses every code.
    /// </summary>
    public static class LCPDecrypter1_5
    {
        public static LCPModule Decrypt(string identity, string registrationCode)
        {
            return new LCPModule("");
        }
    }
}
