/*
 * Keeps saved documents in the TempDocument table on SQL Server. Save writes one row per DocKey
 * with the document details, the saving user, the server time and the serialized bytes, zipped
 * when the compression setting is on and flagged in the Compressed column. The two Load overloads
 * read that row back, unzip it if flagged and deserialize it through DataSetBinder, which limits
 * the types that may be created. LoadTable lists the current user's rows without their data, and
 * Delete removes a row.
 */
namespace CYDETOR.TelroNex.Common
{
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.Data;
    using ICSharpCode.SharpZipLib.Zip;
    using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;
    using Convert = CYDETOR.Data.Convert;

    public class TempDocumentSQL : TempDocument
    {
        public override void Delete(long docKey)
        {
            this.myDBSetting.ExecuteNonQuery("DELETE FROM TempDocument WHERE DocKey=@DocKey", new object[] { new SqlParameter("@DocKey", docKey) });
        }

        /// <summary>
        /// Matches on both DocKey and DocType. Returns null when no row matches, when Data is not a
        /// byte array (a stored NULL, for example), when a compressed value holds no zip entry, or
        /// when the result is not a DataSet.
        /// </summary>
        public override DataSet Load(string docType, long docKey)
        {
            object data = null;
            bool isCompressed = false;
            DataRow firstDataRow = this.myDBSetting.GetFirstDataRow("SELECT Compressed, Data FROM TempDocument WHERE DocKey=@DocKey AND DocType=@DocType", new object[] { new SqlParameter("@DocKey", docKey), new SqlParameter("@DocType", docType) });
            if (firstDataRow != null)
            {
                // Only the text T counts as compressed; any other value, including a database
                // null, makes the bytes be read as they are.
                isCompressed = firstDataRow["Compressed"].ToString() == "T";
                data = firstDataRow["Data"];
            }
            if (data is byte[])
            {
                byte[] buffer = (byte[]) data;
                MemoryStream stream = null;
                try
                {
                    if (!isCompressed)
                    {
                        stream = new MemoryStream(buffer);
                    }
                    else
                    {
                        using (MemoryStream compressedStream = new MemoryStream(buffer))
                        {
                            using (ZipInputStream zipStream = new ZipInputStream(compressedStream))
                            {
                                // Only the first zip entry is read, copied in 2048-byte chunks
                                // until Read returns 0; the stream is then rewound so
                                // deserialization starts at its beginning.
                                if (zipStream.GetNextEntry() != null)
                                {
                                    stream = new MemoryStream();
                                    byte[] chunk = new byte[0x800];
                                    int bytesRead;
                                    while ((bytesRead = ((Stream) zipStream).Read(chunk, 0, chunk.Length)) > 0)
                                    {
                                        stream.Write(chunk, 0, bytesRead);
                                    }
                                    stream.Position = 0L;
                                }
                            }
                        }
                    }
                    if (stream != null)
                    {
                        BinaryFormatter formatter = new BinaryFormatter();
                        // The binder is set before Deserialize so that every type named in the
                        // stream is checked by DataSetBinder.
                        formatter.Binder = new DataSetBinder();
                        try
                        {
                            object deserialized = formatter.Deserialize(stream);
                            if (deserialized is DataSet)
                            {
                                return (DataSet) deserialized;
                            }
                        }
                        catch (Exception exception)
                        {
                            // Any failure here, including a type the binder rejects, is written to
                            // the error log and replaced by an AppException carrying a message for
                            // the user.
                            CYDETOR.Application.StandardExceptionHandler.WriteExceptionToErrorLog(exception);
                            throw new CYDETOR.Application.AppException("Cannot retrieve back the K.I.V. document, it might be saved in higher version of .Net Framework such as .Net Framework 2.0 or 3.0, please use back the PC that saved this K.I.V. document.");
                        }
                    }
                }
                finally
                {
                    // Disposes whichever stream was produced, also when deserialization throws.
                    if (stream != null)
                    {
                        stream.Dispose();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same steps as the other overload, but matches DocKey alone, whatever DocType was stored.
        /// </summary>
        public override DataSet Load(long docKey)
        {
            object data = null;
            bool isCompressed = false;
            DataRow firstDataRow = this.myDBSetting.GetFirstDataRow("SELECT Compressed, Data FROM TempDocument WHERE DocKey=@DocKey", new object[] { new SqlParameter("@DocKey", docKey) });
            if (firstDataRow != null)
            {
                isCompressed = firstDataRow["Compressed"].ToString() == "T";
                data = firstDataRow["Data"];
            }
            if (data is byte[])
            {
                byte[] buffer = (byte[]) data;
                MemoryStream stream = null;
                try
                {
                    if (!isCompressed)
                    {
                        stream = new MemoryStream(buffer);
                    }
                    else
                    {
                        using (MemoryStream compressedStream = new MemoryStream(buffer))
                        {
                            using (ZipInputStream zipStream = new ZipInputStream(compressedStream))
                            {
                                if (zipStream.GetNextEntry() != null)
                                {
                                    stream = new MemoryStream();
                                    byte[] chunk = new byte[0x800];
                                    int bytesRead;
                                    while ((bytesRead = ((Stream) zipStream).Read(chunk, 0, chunk.Length)) > 0)
                                    {
                                        stream.Write(chunk, 0, bytesRead);
                                    }
                                    stream.Position = 0L;
                                }
                            }
                        }
                    }
                    if (stream != null)
                    {
                        BinaryFormatter formatter = new BinaryFormatter();
                        formatter.Binder = new DataSetBinder();
                        try
                        {
                            object deserialized = formatter.Deserialize(stream);
                            if (deserialized is DataSet)
                            {
                                return (DataSet) deserialized;
                            }
                        }
                        catch (Exception exception)
                        {
                            CYDETOR.Application.StandardExceptionHandler.WriteExceptionToErrorLog(exception);
                            throw new CYDETOR.Application.AppException("Cannot retrieve back the K.I.V. document, it might be saved in higher version of .Net Framework such as .Net Framework 2.0 or 3.0, please use back the PC that saved this K.I.V. document.");
                        }
                    }
                }
                finally
                {
                    if (stream != null)
                    {
                        stream.Dispose();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Allows a serialized type only if its innermost element type, after unwrapping arrays and
        /// other element types, is a primitive, string, object, decimal, DateTime, TimeSpan, Guid,
        /// Version or DBNull, lives in the assembly that defines DataSet, or derives from DataSet.
        /// For example int[][] unwraps to int and passes; any other type raises
        /// SerializationException.
        /// </summary>
        private sealed class DataSetBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // throwOnError is true, so a type name that cannot be resolved throws here instead
                // of giving null.
                Type type = Type.GetType(typeName + ", " + assemblyName, true);
                Type element = type;
                while (element.HasElementType)
                {
                    element = element.GetElementType();
                }
                if (element.IsPrimitive || element == typeof(string) || element == typeof(object) || element == typeof(decimal) || element == typeof(DateTime) || element == typeof(TimeSpan) || element == typeof(Guid) || element == typeof(Version) || element == typeof(DBNull) || element.Assembly == typeof(DataSet).Assembly || typeof(DataSet).IsAssignableFrom(element))
                {
                    return type;
                }
                throw new SerializationException("Type not allowed: " + typeName);
            }
        }

        /// <summary>
        /// Inserts or updates the TempDocument row for docKey inside one transaction; SQL errors go
        /// to DataError.HandleSqlException, and the transaction is ended in finally whatever
        /// happens.
        /// </summary>
        public override void Save(long docKey, string docType, string docNo, string saveReason, string description, byte[] data)
        {
            DBSetting setting = this.myDBSetting.StartTransaction();
            try
            {
                // The save time is read from the database server's clock on the transaction's
                // command.
                SqlCommand command = setting.CreateCommand("SELECT GetDate()", new object[0]);
                DateTime time = Convert.ToDateTime(command.ExecuteScalar());
                // The same command, already bound to the transaction, is reused for the select
                // that the adapter fills and later updates.
                command.CommandText = "SELECT * FROM TempDocument WHERE DocKey=@DocKey";
                command.Parameters.AddWithValue("@DocKey", docKey);
                SqlDataAdapter adapter = new SqlDataAdapter(command);
                DataTable dataTable = new DataTable();
                adapter.Fill(dataTable);
                DataRow row = null;
                // No existing row means a new one is added with the key; otherwise the first row
                // is overwritten, so saving twice with one DocKey keeps a single row.
                if (dataTable.Rows.Count == 0)
                {
                    row = dataTable.NewRow();
                    row["DocKey"] = docKey;
                    dataTable.Rows.Add(row);
                }
                else
                {
                    row = dataTable.Rows[0];
                }
                row["DocType"] = docType;
                // DocNo and SaveReason are cut to 20 characters and Description to 80; a
                // 25-character DocNo keeps its first 20.
                if (docNo.Length > 20)
                {
                    docNo = docNo.Substring(0, 20);
                }
                row["DocNo"] = docNo;
                row["SaveTime"] = time;
                row["UserID"] = UserAuthentication.GetOrCreate(this.myDBSetting).LoginUserID;
                if (saveReason.Length > 20)
                {
                    saveReason = saveReason.Substring(0, 20);
                }
                row["SaveReason"] = saveReason;
                if (description.Length > 80)
                {
                    description = description.Substring(0, 80);
                }
                row["Description"] = description;
                // The Compressed flag is written from the same setting that decides below whether
                // the bytes are zipped, which is how Load later knows to unzip.
                row["Compressed"] = Convert.BooleanToText(TempDocumentSetting.Default.UseCompressionInAutoSave);
                if (TempDocumentSetting.Default.UseCompressionInAutoSave)
                {
                    using (MemoryStream stream = new MemoryStream())
                    {
                        using (ZipOutputStream zipStream = new ZipOutputStream(stream))
                        {
                            ZipEntry entry = new ZipEntry("data");
                            zipStream.PutNextEntry(entry);
                            ((Stream) zipStream).Write(data, 0, data.Length);
                            ((DeflaterOutputStream) zipStream).Finish();
                            // Finish has already written the rest of the zip; the bytes are copied
                            // from the rewound memory stream while the zip stream is still open,
                            // and replace the uncompressed data.
                            data = new byte[stream.Length];
                            stream.Position = 0L;
                            stream.Read(data, 0, data.Length);
                        }
                    }
                }
                row["Data"] = data;
                row.EndEdit();
                // Constructing the SqlCommandBuilder attaches it to the adapter, so Update can
                // generate the INSERT or UPDATE for the row from the SELECT.
                new SqlCommandBuilder(adapter);
                adapter.Update(dataTable);
                // Commit runs only after Update succeeds; when an exception occurs it is skipped
                // and EndTransaction still runs.
                setting.Commit();
            }
            catch (SqlException exception)
            {
                DataError.HandleSqlException(exception);
            }
            finally
            {
                setting.EndTransaction();
            }
        }

        /// <summary>
        /// Lists the rows saved by the currently logged-in user, leaving out the Data and
        /// Compressed columns so that no document bytes are loaded.
        /// </summary>
        public override DataTable LoadTable()
        {
            SqlParameter parameter = new SqlParameter("@UserID", UserAuthentication.GetOrCreate(this.myDBSetting).LoginUserID);
            return this.myDBSetting.GetDataTable("SELECT DocKey, DocType, DocNo, SaveTime, SaveReason, Description FROM TempDocument WHERE UserID=@UserID", false, new object[] { parameter });
        }
    }
}
