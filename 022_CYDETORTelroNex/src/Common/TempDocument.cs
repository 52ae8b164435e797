/*
 * Stores and retrieves saved copies of documents as DataSets keyed by DocKey. Callers get an
 * instance from Create, which picks the implementation for the database server type and hands it
 * the DBSetting the subclass queries. The base methods do nothing or return null; the chosen
 * implementation overrides them.
 */
namespace CYDETOR.TelroNex.Common
{
    using CYDETOR.Data;
    using System;
    using System.Data;
    using System.IO;
    using System.Runtime.Serialization.Formatters.Binary;

    public class TempDocument
    {
        protected DBSetting myDBSetting;

        internal TempDocument()
        {
        }

        /// <summary>
        /// Only SQL Server is handled; any other ServerType raises ArgumentException. The DBSetting
        /// is assigned here after construction, so an instance built any other way has none.
        /// </summary>
        public static TempDocument Create(DBSetting dbSetting)
        {
            TempDocument document;
            switch (dbSetting.ServerType)
            {
                case DBServerType.SQL:
                    document = new TempDocumentSQL();
                    break;

                default:
                    throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
            }
            document.myDBSetting = dbSetting;
            return document;
        }

        public virtual void Delete(long docKey)
        {
        }

        public static void Delete(DBSetting dbSetting, long docKey)
        {
            Create(dbSetting).Delete(docKey);
        }

        public virtual DataSet Load(string docType, long docKey)
        {
            return null;
        }

        public virtual DataSet Load(long docKey)
        {
            return null;
        }

        public virtual DataTable LoadTable()
        {
            return null;
        }

        public virtual void Save(long docKey, string docType, string docNo, string saveReason, string description, byte[] data)
        {
        }

        /// <summary>
        /// Serializes the DataSet with BinaryFormatter into a byte array, rewinding the stream
        /// before copying it out, then hands the bytes to the overridable byte-array Save, which
        /// stores them.
        /// </summary>
        public void Save(long docKey, string docType, string docNo, string saveReason, string description, DataSet ds)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, ds);
                byte[] buffer = new byte[stream.Length];
                stream.Position = 0L;
                stream.Read(buffer, 0, buffer.Length);
                this.Save(docKey, docType, docNo, saveReason, description, buffer);
            }
        }
    }
}
