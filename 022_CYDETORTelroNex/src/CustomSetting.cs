using System;

namespace CYDETOR.TelroNex
{
    /// <summary>
    /// Base of the settings and criteria that are kept between sessions (saved and loaded whole
    /// by serialization, e.g. a report's last criteria or a lookup's cached data). Derived types
    /// must themselves be [Serializable] and hold only serializable fields.
    /// </summary>
    [Serializable]
    public class CustomSetting
    {
        /// <summary>Layout version of the saved data: set by the derived constructor, saved with it.</summary>
        protected int myVersion;

        /// <summary>Layout version the running code writes: set by InitCurrentVersion, not saved.</summary>
        [NonSerialized]
        protected int myCurrentVersion;

        /// <summary>Sets myCurrentVersion; derived settings report the version their constructor stamps.</summary>
        public virtual void InitCurrentVersion()
        {
        }

        /// <summary>
        /// Whether the saved data has the layout version the running code writes. Derived criteria
        /// first reset saved values their code no longer defines, then ask the base.
        /// </summary>
        protected virtual bool IsVersionMatch()
        {
            InitCurrentVersion();
            return myVersion == myCurrentVersion;
        }
    }
}
