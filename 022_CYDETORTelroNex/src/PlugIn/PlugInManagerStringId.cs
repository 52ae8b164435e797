/*
 * Localizable errors the plug-in manager reports while caching, locating, loading and running
 * plug-in assemblies, plus the Plug-Ins caption and a database version check. InnerException is a
 * parenthesised fragment for an inner exception's message, not a full sentence.
 */
using System;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.PlugIn
{
    [LocalizableString]
    enum PlugInManagerStringId
    {
        [DefaultString("Plug-Ins")]
        PlugIns,

        [DefaultString("Error while extract plug-in {0} (name = {1}) to cache.\n\nThe error message is {2}.")]
        ErrorExtractPlugInToCache,

        [DefaultString("Unable to load plug-in assembly {0}.\n\nThe error message is {1}.")]
        ErrorLoadPlugIn,

        [DefaultString("Unable to locate plug-in assembly {0}.")]
        UnableToLocatePlugInAssembly,

        [DefaultString("(Inner Exception Message: {0})")]
        InnerException,

        /// <summary>
        /// {0} is the plug-in, {1} the method name and {2} the error text.
        /// </summary>
        [DefaultString("Error occurred while executing plug-in {0}'s {1} method.\n\nThe error message is {2}.")]
        ErrorExecutingPlugInMethod,
        
        [DefaultString("This plug-in requires database version {0}, but your database version is {1}.")]
        RequiredDBVersionNotMatch
    }
}
