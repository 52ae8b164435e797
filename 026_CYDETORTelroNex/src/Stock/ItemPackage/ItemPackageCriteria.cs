/*
 * Holds simple search input for item packages. It has two SimpleSearch entries on the "Package"
 * source, one for PackageCode and one for Description, and each is filled through a write-only
 * property. It also carries an expired-package flag and an active-state option. The constructor
 * registers both searches and sets the flags to false and 0.
 */
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;


namespace CYDETOR.TelroNex.Stock.ItemPackage
{
    public class ItemPackageCriteria : SearchCriteria
    {
        #region Implementation of Search

        private SimpleSearch myDescription;

        private SimpleSearch myPackageCode;

        public string PackageCode
        {
            set { myPackageCode.SearchData = value; }
        }

        public string Description
        {
            set { myDescription.SearchData = value; }
        }

        public ItemPackageCriteria()
        {
            // Each search is registered and kept in a field at the same time, so the setters later
            // change SearchData on the registered object itself.
            this.AddSearch(myPackageCode = new SimpleSearch("Package", "PackageCode", false));
            this.AddSearch(myDescription = new SimpleSearch("Package", "Description", false));


            myIncludeExpiredPackage = false;
            // Zero is stored raw, and the getter casts it to IncludeActive on every read.
            myIncludeActivePackage = 0;
        }

        #endregion

        #region Implementation of Criteria
        private bool myIncludeExpiredPackage;
        public bool IncludeExpiredPackage
        {
            get { return myIncludeExpiredPackage; }
            set { myIncludeExpiredPackage = value; }
        }

        /// <summary>
        /// The option is kept as an int and converted to or from IncludeActive on each get and set.
        /// </summary>
        private int myIncludeActivePackage;
        public IncludeActive IncludeActivePackage
        {
            get { return (IncludeActive)myIncludeActivePackage; }
            set { myIncludeActivePackage = (int)value; }
        }

        #endregion
    }


}
