using System;

namespace CYDETOR.LCP
{
    /// <summary>
    /// The modules a licence grants, one character a module: '1' for granted, '0' for not; module
    /// n is character n. Only LCPDecrypter marks a module valid, after it has checked a
    /// registration code against its identity; a module built from a bit string alone is never
    /// valid, so SetLCPModule treats it as no registration.
    /// </summary>
    public class LCPModule
    {
        private readonly string myModules;
        private readonly bool myIsValid;

        public LCPModule(string modules)
            : this(modules, false)
        {
        }

        internal LCPModule(string modules, bool isValid)
        {
            myModules = modules == null ? "" : modules;
            myIsValid = isValid && myModules.Length > 0;
        }

        /// <summary>
        /// True only for a module that came from a registration code the decrypter accepted.
        /// </summary>
        public bool IsValid
        {
            get { return myIsValid; }
        }

        /// <summary>
        /// False for a module outside the string and for every module of an invalid licence.
        /// </summary>
        public bool IsModuleEnable(int moduleIndex)
        {
            if (!myIsValid || moduleIndex < 0 || moduleIndex >= myModules.Length)
                return false;
            return myModules[moduleIndex] == '1';
        }

        public override string ToString()
        {
            return myModules;
        }
    }
}
