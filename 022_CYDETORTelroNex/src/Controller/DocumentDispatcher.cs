using System.Collections.Generic;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Controller
{
    /// <summary>
    /// Opens, edits or creates a document by its type code for any screen that only knows the
    /// type and key (drill-down from reports, inquiries, ledgers). Modules add their handlers
    /// (AccountingDocumentDispatcher adds its Open, Edit and New); a request goes to the handlers
    /// in the order they were added and stops at the first that returns true.
    /// </summary>
    public static class DocumentDispatcher
    {
        private static readonly List<OpenDocumentEventHandler> myOpenHandlers = new List<OpenDocumentEventHandler>();
        private static readonly List<EditDocumentEventHandler> myEditHandlers = new List<EditDocumentEventHandler>();
        private static readonly List<NewDocumentEventHandler> myNewHandlers = new List<NewDocumentEventHandler>();
        private static readonly object myLock = new object();

        public static void AddOpenDocumentEventHandler(OpenDocumentEventHandler handler)
        {
            lock (myLock)
            {
                if (handler != null && !myOpenHandlers.Contains(handler))
                    myOpenHandlers.Add(handler);
            }
        }

        public static void AddEditDocumentEventHandler(EditDocumentEventHandler handler)
        {
            lock (myLock)
            {
                if (handler != null && !myEditHandlers.Contains(handler))
                    myEditHandlers.Add(handler);
            }
        }

        public static void AddNewDocumentEventHandler(NewDocumentEventHandler handler)
        {
            lock (myLock)
            {
                if (handler != null && !myNewHandlers.Contains(handler))
                    myNewHandlers.Add(handler);
            }
        }

        /// <summary>
        /// Opens the document itself (not its source document).
        /// </summary>
        public static bool Open(DBSetting dbSetting, string docType, long docKey)
        {
            return Open(dbSetting, docType, docKey, false);
        }

        /// <summary>
        /// True when a handler opened the document; false when no handler knows the type (or the
        /// user may not open it), or when no setting or type is given.
        /// </summary>
        public static bool Open(DBSetting dbSetting, string docType, long docKey, bool drillDownToSourceDocument)
        {
            if (dbSetting == null || string.IsNullOrEmpty(docType))
                return false;
            foreach (OpenDocumentEventHandler handler in Snapshot(myOpenHandlers))
            {
                if (handler(dbSetting, docType, docKey, drillDownToSourceDocument))
                    return true;
            }
            return false;
        }

        public static bool Edit(DBSetting dbSetting, string docType, long docKey)
        {
            if (dbSetting == null || string.IsNullOrEmpty(docType))
                return false;
            foreach (EditDocumentEventHandler handler in Snapshot(myEditHandlers))
            {
                if (handler(dbSetting, docType, docKey))
                    return true;
            }
            return false;
        }

        public static bool New(DBSetting dbSetting, string docType)
        {
            if (dbSetting == null || string.IsNullOrEmpty(docType))
                return false;
            foreach (NewDocumentEventHandler handler in Snapshot(myNewHandlers))
            {
                if (handler(dbSetting, docType))
                    return true;
            }
            return false;
        }

        private static T[] Snapshot<T>(List<T> list)
        {
            lock (myLock)
            {
                return list.ToArray();
            }
        }
    }
}
