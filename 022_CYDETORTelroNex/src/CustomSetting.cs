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
    }
}
