// DataProtection: how the POS account link keeps the accounting database passwords in its .ini
// file. The product's own scheme is not in the project, so no key of its own is made up: a
// password is protected by the system's data protection API for the current user (DPAPI on
// Windows; Mono keeps the user's key under ~/.config/.mono), stored as Base64. A value protected
// on another machine or by another user does not decrypt (the export then reports the error).
using System;
using System.Security.Cryptography;
using System.Text;

namespace POSAcctLink
{
    public class DataProtection
    {
        public string Encrypt(string sPlain)
        {
            byte[] data = ProtectedData.Protect(Encoding.UTF8.GetBytes(sPlain ?? ""), null, DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(data);
        }

        public string Decrypt(string sCipher)
        {
            byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(sCipher), null, DataProtectionScope.CurrentUser);
            return Encoding.UTF8.GetString(data);
        }
    }
}
