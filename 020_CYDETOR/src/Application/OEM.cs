using System;

namespace CYDETOR.Application
{
    /// <summary>
    /// Who the running program is shown as: company, product name and short product name. The
    /// program's start sets it once with SetCurrentOEM.
    /// </summary>
    public class OEM
    {
        private static OEM myCurrentOEM;
        private string myCompanyName;
        private string myProductName;
        private string myShortProductName;

        public OEM(string companyName, string productName, string shortProductName)
        {
            myCompanyName = companyName;
            myProductName = productName;
            myShortProductName = shortProductName;
        }

        public string CompanyName { get { return myCompanyName; } }

        public string ProductName { get { return myProductName; } }

        public string ShortProductName { get { return myShortProductName; } }

        public static void SetCurrentOEM(OEM oem)
        {
            myCurrentOEM = oem;
        }

        /// <summary>
        /// The OEM the program's start set; throws when none was set.
        /// </summary>
        public static OEM GetCurrentOEM()
        {
            if (myCurrentOEM == null)
                throw new InvalidOperationException("The current OEM is not set.");
            return myCurrentOEM;
        }
    }
}
