using System;
namespace CYDETOR.TelroNex.Const
{
    /// <summary>
    /// To maintain GST version
    /// </summary>
    public class GSTVersion
    {
        /// <summary>
        /// Represent GST version 1
        /// </summary>
        public const int Version1 = 1;
        /// <summary>
        /// Represent GST version 2
        /// </summary>
        public const int Version2 = 2;
        /// <summary>
        /// Represent GST version 3
        /// </summary>
        public const int Version3 = 3;
    }

    /// <summary>
    /// Provide various calculator to expose the correct GST version and it's compatibility
    /// </summary>
    public class GSTProcessorInfo
    {
        /// <summary>
        /// Every method here compares against this one boundary, so changing it moves every regime
        /// decision together. A date on 1 Jan 2018 itself already counts as version 3.
        /// </summary>
        private static DateTime myGSTVersion3StartDate = new DateTime(2018, 1, 1);
        
        /// <summary>
        /// This method will get the GST version by end date. 
        /// If GST version 3, it represent more than 1/1/2018
        /// </summary>
        /// <param name="endDate">End Date will be used to indicate the GST</param>
        /// <returns>Represent GST Version 2 or Version 3</returns>
        public static int GetGSTVersion(DateTime endDate)
        {
            // Dates before the boundary map to Version2, so this method never returns Version1.
            if (endDate >= myGSTVersion3StartDate)
                return GSTVersion.Version3;
            else
                return GSTVersion.Version2;
        }

        /// <summary>
        /// This method will validate whether the date range is belong to GH15/SST2018
        /// </summary>
        /// <param name="fromDate">Start Date</param>
        /// <param name="toDate">End Date</param>
        /// <returns>Return true if cross GH15/SST2018</returns>
        public static bool IsMixedGSTVersion(DateTime fromDate, DateTime toDate)
        {
            // True only when the range starts before the boundary and ends on or after it. For
            // example, 15 Dec 2017 to 15 Jan 2018 gives true. A reversed range never gives true.
            if (fromDate < myGSTVersion3StartDate && toDate >= myGSTVersion3StartDate)
                return true;

            return false;
        }

        /// <summary>
        /// This method will check for GST version and tax date compatibility
        /// </summary>
        /// <param name="gstVersion">Pass a GST Version constant to compare</param>
        /// <param name="taxDate">Indicate a tax date</param>
        /// <returns>true or false</returns>
        public static bool IsCompatibleGSTVersion(int gstVersion, DateTime taxDate)
        {
            // Any value other than Version3 takes the else branch and is checked like Version2,
            // including Version1 or an unknown number.
            if (gstVersion == GSTVersion.Version3)
            {
                if (taxDate >= myGSTVersion3StartDate) //SST2018
                    return true;
                else
                    return false;
            }
            else
            {
                if (taxDate < myGSTVersion3StartDate) //GST2015
                    return true;
                else
                    return false;
            }
        }
    }
}
