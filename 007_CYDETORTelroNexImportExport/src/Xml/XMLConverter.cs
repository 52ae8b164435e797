using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using CYDETOR.Data;
using CYDETOR.TelroNex.ImportExport.ImportData;

namespace CYDETOR.TelroNex.ImportExport.Xml
{
    /// <summary>
    /// Reads and writes the XML files of the import and export screens (XtraFormImport,
    /// XtraFormExportData) and of the ImportXml program. A file is one root element whose
    /// attributes are the header (product, version, company, fiscal year, who made it and when),
    /// holding one element per document, named by the document type of its converter
    /// (IXmlDocumentConverter.DocumentType, e.g. Debtor, SalesInvoice) with the document's key as
    /// its first attribute. Each document type has one converter per XMLConverter; it parses the
    /// elements of its type into its DS and saves them. The converters use it to remember which
    /// columns the incoming document carries, so that columns it omits keep their saved values
    /// (see XMLDocumentSaveData.UpdateRow). The accounting format (.acx) is the XML file zipped.
    /// </summary>
    public class XMLConverter
    {
        private const string HeaderProductName = "ProductName";
        private const string HeaderProductVersion = "ProductVersion";
        private const string HeaderCompletedVersion = "CompletedVersion";
        private const string HeaderCompany = "Company";
        private const string HeaderRemark = "Remark";
        private const string HeaderFiscalYearStartDate = "FiscalYearStartDate";
        private const string HeaderActualDataStartDate = "ActualDataStartDate";
        private const string HeaderCreatedBy = "CreatedBy";
        private const string HeaderCreatedDateTime = "CreatedDateTime";
        private const string HeaderCreatedApplication = "CreatedApplication";
        private const string HeaderCreator = "Creator";
        private const string CompressedExtension = ".acx";
        // XmlDocConverterHelper.NEWDOCNO: a key "<<New...>>" asks for the next number of the document's numbering.
        private const string NewDocNoPlaceholder = "<<New";

        private DBSetting myDBSetting;
        private string myXmlFileName = "";
        private XmlWriter myXmlWriter;
        private List<XmlDocumentInput> myXmlDocumentInputs = new List<XmlDocumentInput>();

        // Converters by document type (case-insensitive), in the order their first element came.
        private Dictionary<string, IXmlDocumentConverter> myConverters = new Dictionary<string, IXmlDocumentConverter>(StringComparer.OrdinalIgnoreCase);
        private List<IXmlDocumentConverter> myParsedConverters = new List<IXmlDocumentConverter>();
        private static Dictionary<string, Type> myConverterTypes;

        private List<string> myErrors = new List<string>();
        private List<string> myWarnings = new List<string>();
        private List<string> myChangedDocNos = new List<string>();

        private string myProductName = "";
        private string myProductVersion = "";
        private string myCompletedVersion = "";
        private string myAccBookCompany = "";
        private string myAccBookRemark = "";
        private DateTime myFiscalYearStartDate = DateTime.MinValue;
        private DateTime myActualDataStartDate = DateTime.MinValue;
        private string myXmlCreatedBy = "";
        private DateTime myXmlCreatedDateTime = DateTime.MinValue;
        private string myCreatedApplication = "";

        private string myLogFileName = "";
        private string myChangeDocNoLogFileName = "";
        private string myErrorLogFileName = "";
        private string myWarningLogFileName = "";

        private ProgressSaveTableUpdateDelegate mySaveTableProgressBar;
        private ImportCriteria myImportCriteria;

        public XMLConverter(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
        }

        /// <summary>Export: xmlFileName is the plain XML file StartXmlWriter creates.</summary>
        public XMLConverter(DBSetting dbSetting, string xmlFileName) : this(dbSetting)
        {
            myXmlFileName = xmlFileName ?? "";
        }

        #region Properties
        public string XmlFileName { get { return myXmlFileName; } }
        public string ProductName { get { return myProductName; } }
        public string ProductVersion { get { return myProductVersion; } }
        public string CompletedVersion { get { return myCompletedVersion; } }
        public string AccBookCompany { get { return myAccBookCompany; } }
        public string AccBookRemark { get { return myAccBookRemark; } }
        /// <summary>DateTime.MinValue when the file carries no such date.</summary>
        public DateTime FiscalYearStartDate { get { return myFiscalYearStartDate; } }
        /// <summary>DateTime.MinValue when the file carries no such date.</summary>
        public DateTime ActualDataStartDate { get { return myActualDataStartDate; } }
        public string XmlCreatedBy { get { return myXmlCreatedBy; } }
        public DateTime XmlCreatedDateTime { get { return myXmlCreatedDateTime; } }
        public string CreatedApplication { get { return myCreatedApplication; } }
        /// <summary>The import log (every error and warning); empty when none was written.</summary>
        public string LogFileName { get { return myLogFileName; } }
        /// <summary>The list of documents that came with a new-number placeholder; empty when none.</summary>
        public string ChangeDocNoLogFileName { get { return myChangeDocNoLogFileName; } }
        /// <summary>The errors alone, when a name for them was given; empty when none was written.</summary>
        public string ErrorLogFileName { get { return myErrorLogFileName; } }
        /// <summary>The warnings alone, when a name for them was given; empty when none was written.</summary>
        public string WarningLogFileName { get { return myWarningLogFileName; } }
        public ProgressSaveTableUpdateDelegate SaveTableProgressBar { get { return mySaveTableProgressBar; } set { mySaveTableProgressBar = value; } }
        public ImportCriteria ImportCriteria { get { return myImportCriteria; } set { myImportCriteria = value; } }
        public List<string> Errors { get { return myErrors; } }
        public List<string> Warnings { get { return myWarnings; } }
        #endregion

        /// <summary>
        /// Adds to columns the name of each column of table that is not in it yet (a new list when
        /// columns is null).
        /// </summary>
        public static void ConvertDataColumnToList(ref List<string> columns, DataTable table)
        {
            if (columns == null)
                columns = new List<string>();
            foreach (DataColumn col in table.Columns)
            {
                if (!columns.Contains(col.ColumnName))
                    columns.Add(col.ColumnName);
            }
        }

        #region Converters
        /// <summary>
        /// The converter of a document type: every class of this library implementing
        /// IXmlDocumentConverter, found once by its DocumentType. Null when none handles the type.
        /// </summary>
        protected virtual IXmlDocumentConverter CreateConverter(string documentType)
        {
            lock (typeof(XMLConverter))
            {
                if (myConverterTypes == null)
                {
                    Dictionary<string, Type> types = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
                    foreach (Type t in typeof(XMLConverter).Assembly.GetTypes())
                    {
                        if (t.IsAbstract || t.IsInterface || !typeof(IXmlDocumentConverter).IsAssignableFrom(t) || t.GetConstructor(Type.EmptyTypes) == null)
                            continue;
                        try
                        {
                            IXmlDocumentConverter c = (IXmlDocumentConverter)Activator.CreateInstance(t);
                            if (!string.IsNullOrEmpty(c.DocumentType) && !types.ContainsKey(c.DocumentType))
                                types.Add(c.DocumentType, t);
                        }
                        catch (Exception)
                        {
                            // A converter that cannot be made without a database is skipped.
                        }
                    }
                    myConverterTypes = types;
                }
            }
            Type type;
            if (myConverterTypes.TryGetValue(documentType, out type))
                return (IXmlDocumentConverter)Activator.CreateInstance(type);
            return null;
        }

        private IXmlDocumentConverter GetConverter(string documentType)
        {
            IXmlDocumentConverter converter;
            if (!myConverters.TryGetValue(documentType, out converter))
            {
                converter = CreateConverter(documentType);
                myConverters.Add(documentType, converter);
            }
            return converter;
        }
        #endregion

        #region Import
        /// <summary>
        /// Reads an export file (plain XML, or zipped .acx) into the converters of its document
        /// types. The header fills the properties above; a file with the header of rootName
        /// ("TelroNex") is the product's own, any other a third party's, and xmlCreator is set to
        /// match. Elements of a type no converter handles are skipped with a warning.
        /// </summary>
        public List<XmlDocumentOutput> XmlParser(string fileName, string rootName, ref XmlCreator xmlCreator)
        {
            myConverters.Clear();
            myParsedConverters.Clear();
            myErrors.Clear();
            myWarnings.Clear();
            myChangedDocNos.Clear();
            myLogFileName = myChangeDocNoLogFileName = myErrorLogFileName = myWarningLogFileName = "";
            myXmlFileName = fileName;

            using (Stream stream = OpenXmlStream(fileName))
            using (XmlReader reader = XmlReader.Create(stream, new XmlReaderSettings { IgnoreWhitespace = true, IgnoreComments = true }))
            {
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element)
                    throw new XmlException("Data at the root level is invalid.");
                xmlCreator = ReadHeader(reader, rootName);
                if (reader.IsEmptyElement)
                    return GetOutputs();

                reader.Read();
                while (!reader.EOF)
                {
                    if (reader.NodeType != XmlNodeType.Element)
                    {
                        reader.Read();
                        continue;
                    }
                    string documentType = reader.Name;
                    // Delete, Cancel and UnCancel elements name the action; the type is in Doc.
                    string docAttribute = reader.GetAttribute("Doc");
                    if (!string.IsNullOrEmpty(docAttribute) && IsActionName(documentType))
                        documentType = docAttribute;
                    IXmlDocumentConverter converter = GetConverter(documentType);
                    if (converter == null)
                    {
                        myWarnings.Add(string.Format("Document type '{0}' is not supported; skipped.", documentType));
                        reader.Skip();
                        continue;
                    }
                    string key = reader.MoveToFirstAttribute() ? reader.Value : "";
                    reader.MoveToElement();
                    if (key.StartsWith(NewDocNoPlaceholder, StringComparison.OrdinalIgnoreCase))
                        myChangedDocNos.Add(string.Format("{0} {1}: saved under the next number of its document numbering.", documentType, key));
                    using (XmlReader subtree = reader.ReadSubtree())
                    {
                        subtree.MoveToContent();
                        converter.ParseXML(myDBSetting, subtree, xmlCreator);
                    }
                    reader.Skip();
                    if (!myParsedConverters.Contains(converter))
                        myParsedConverters.Add(converter);
                }
            }
            return GetOutputs();
        }

        private static bool IsActionName(string name)
        {
            return name == XmlAction.Delete.ToString() || name == XmlAction.Cancel.ToString() || name == XmlAction.UnCancel.ToString();
        }

        private List<XmlDocumentOutput> GetOutputs()
        {
            List<XmlDocumentOutput> outputs = new List<XmlDocumentOutput>();
            foreach (IXmlDocumentConverter converter in myParsedConverters)
                outputs.Add(new XmlDocumentOutput(converter.DocumentType, converter.DS));
            return outputs;
        }

        private XmlCreator ReadHeader(XmlReader reader, string rootName)
        {
            myProductName = reader.GetAttribute(HeaderProductName) ?? "";
            myProductVersion = reader.GetAttribute(HeaderProductVersion) ?? "";
            myCompletedVersion = reader.GetAttribute(HeaderCompletedVersion) ?? "";
            myAccBookCompany = reader.GetAttribute(HeaderCompany) ?? "";
            myAccBookRemark = reader.GetAttribute(HeaderRemark) ?? "";
            myFiscalYearStartDate = ReadDate(reader.GetAttribute(HeaderFiscalYearStartDate));
            myActualDataStartDate = ReadDate(reader.GetAttribute(HeaderActualDataStartDate));
            myXmlCreatedBy = reader.GetAttribute(HeaderCreatedBy) ?? "";
            myXmlCreatedDateTime = ReadDate(reader.GetAttribute(HeaderCreatedDateTime));
            myCreatedApplication = reader.GetAttribute(HeaderCreatedApplication) ?? "";
            string creator = reader.GetAttribute(HeaderCreator);
            if (string.Compare(reader.Name, rootName, true) == 0 && string.Compare(creator, XmlCreator.TelroNex.ToString(), true) == 0)
                return XmlCreator.TelroNex;
            return XmlCreator.ThirdParty;
        }

        private static DateTime ReadDate(string value)
        {
            if (string.IsNullOrEmpty(value))
                return DateTime.MinValue;
            try
            {
                return XmlConvert.ToDateTime(value, XmlDateTimeSerializationMode.Unspecified);
            }
            catch (FormatException)
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>A zipped (.acx) file gives its first entry; any other file is read as it is.</summary>
        private static Stream OpenXmlStream(string fileName)
        {
            byte[] data = File.ReadAllBytes(fileName);
            if (data.Length >= 4 && data[0] == (byte)'P' && data[1] == (byte)'K' && data[2] == 3 && data[3] == 4)
            {
                using (ICSharpCode.SharpZipLib.Zip.ZipInputStream zip = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(new MemoryStream(data)))
                {
                    ICSharpCode.SharpZipLib.Zip.ZipEntry entry;
                    while ((entry = zip.GetNextEntry()) != null)
                    {
                        if (!entry.IsFile)
                            continue;
                        MemoryStream xml = new MemoryStream();
                        zip.CopyTo(xml);
                        xml.Position = 0;
                        return xml;
                    }
                }
                throw new IOException(string.Format("'{0}' holds no XML file.", fileName));
            }
            return new MemoryStream(data);
        }

        /// <summary>
        /// Saves what XmlParser read: the master data first, lower layers (those others refer to)
        /// before higher ones, then the documents in the order the file gave them. A converter
        /// that throws is logged and the next one goes on. Writes the logs (see LogFileName).
        /// </summary>
        public void XmlImportSaveData()
        {
            ImportCriteria criteria = myImportCriteria ?? new ImportCriteria();
            foreach (IXmlDocumentConverter converter in GetSaveOrder())
            {
                try
                {
                    converter.SaveData(myDBSetting, converter.DS, mySaveTableProgressBar, new WriteErrorLogDelegate(WriteErrorLog), criteria);
                }
                catch (Exception ex)
                {
                    WriteErrorLog(converter.DocumentType + ": " + (criteria.ShowStackTrack ? ex.ToString() : ex.Message));
                }
            }
            WriteLogs(LogFolder(criteria.ProcessDirectory), "", "");
        }

        /// <summary>The order XmlImportSaveData saves the parsed converters in.</summary>
        public List<IXmlDocumentConverter> GetSaveOrder()
        {
            List<IXmlDocumentConverter> masters = new List<IXmlDocumentConverter>();
            List<IXmlDocumentConverter> documents = new List<IXmlDocumentConverter>();
            foreach (IXmlDocumentConverter converter in myParsedConverters)
            {
                if (converter is TelmeMexXmlDocumentConverter)
                    masters.Add(converter);
                else
                    documents.Add(converter);
            }
            // A stable sort: masters of one layer keep the file's order.
            List<IXmlDocumentConverter> sorted = new List<IXmlDocumentConverter>();
            List<int> layers = new List<int>();
            foreach (IXmlDocumentConverter m in masters)
            {
                int layer = ((TelmeMexXmlDocumentConverter)m).LayerOfMaster;
                int i = 0;
                while (i < layers.Count && layers[i] <= layer)
                    i++;
                layers.Insert(i, layer);
                sorted.Insert(i, m);
            }
            sorted.AddRange(documents);
            return sorted;
        }

        public void WriteErrorLog(string errorMsg)
        {
            if (!string.IsNullOrEmpty(errorMsg))
                myErrors.Add(errorMsg);
        }

        /// <summary>
        /// The ImportXml program's import: reads fileName as a third party's file, saves it and
        /// writes the logs in logFileFolder (the XML file's folder when empty); the errors and the
        /// warnings also go to errorLogFileName and warningLogFileName there when these are given.
        /// </summary>
        public void ConsoleImport3rdXML(string fileName, string logFileFolder, string errorLogFileName, string warningLogFileName)
        {
            if (!File.Exists(fileName))
                throw new FileNotFoundException(string.Format("The file '{0}' doesn't exist.", fileName), fileName);
            XmlCreator creator = XmlCreator.ThirdParty;
            XmlParser(fileName, XmlCreator.TelroNex.ToString(), ref creator);
            ImportCriteria criteria = myImportCriteria ?? new ImportCriteria();
            foreach (IXmlDocumentConverter converter in GetSaveOrder())
            {
                try
                {
                    converter.SaveData(myDBSetting, converter.DS, mySaveTableProgressBar, new WriteErrorLogDelegate(WriteErrorLog), criteria);
                }
                catch (Exception ex)
                {
                    WriteErrorLog(converter.DocumentType + ": " + ex.Message);
                }
            }
            string folder = string.IsNullOrEmpty(logFileFolder) ? Path.GetDirectoryName(Path.GetFullPath(fileName)) : logFileFolder;
            WriteLogs(folder, errorLogFileName, warningLogFileName);
        }

        private string LogFolder(string processDirectory)
        {
            if (!string.IsNullOrEmpty(processDirectory))
                return processDirectory;
            return Path.GetTempPath();
        }

        /// <summary>
        /// Writes the logs of the last import into folder: the import log (errors and warnings)
        /// when there is any, the change-doc-no log when documents came with a new-number
        /// placeholder, and the separate error and warning logs when named and not empty.
        /// </summary>
        public void WriteLogs(string folder, string errorLogFileName, string warningLogFileName)
        {
            myLogFileName = myChangeDocNoLogFileName = myErrorLogFileName = myWarningLogFileName = "";
            if (!Directory.Exists(folder))
                Directory.CreateDirectory(folder);
            string stamp = DateTime.Now.ToString("yyyyMMdd-HHmmss", CultureInfo.InvariantCulture);
            if (myErrors.Count + myWarnings.Count > 0)
            {
                List<string> lines = new List<string>();
                lines.Add("Import of " + myXmlFileName + " at " + DateTime.Now.ToString(CultureInfo.InvariantCulture));
                foreach (string s in myErrors)
                    lines.Add("Error: " + s);
                foreach (string s in myWarnings)
                    lines.Add("Warning: " + s);
                myLogFileName = Path.Combine(folder, "ImportLog " + stamp + ".txt");
                File.WriteAllLines(myLogFileName, lines.ToArray());
            }
            if (myChangedDocNos.Count > 0)
            {
                myChangeDocNoLogFileName = Path.Combine(folder, "ChangeDocNoLog " + stamp + ".txt");
                File.WriteAllLines(myChangeDocNoLogFileName, myChangedDocNos.ToArray());
            }
            if (!string.IsNullOrEmpty(errorLogFileName) && myErrors.Count > 0)
            {
                myErrorLogFileName = Path.Combine(folder, errorLogFileName);
                File.WriteAllLines(myErrorLogFileName, myErrors.ToArray());
            }
            if (!string.IsNullOrEmpty(warningLogFileName) && myWarnings.Count > 0)
            {
                myWarningLogFileName = Path.Combine(folder, warningLogFileName);
                File.WriteAllLines(myWarningLogFileName, myWarnings.ToArray());
            }
        }
        #endregion

        #region Export
        /// <summary>
        /// Starts the file XmlFileName: its root element (rootName) with the header, the account
        /// book's company, fiscal year and the login user read from the database.
        /// </summary>
        public void StartXmlWriter(string rootName, string productName, string productVersion)
        {
            string company = "", remark = "", createdBy = "";
            DateTime fiscalYearStart = DateTime.MinValue, actualDataStart = DateTime.MinValue;
            if (myDBSetting != null)
            {
                CYDETOR.TelroNex.Settings.GeneralSetting setting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting);
                company = setting.CompanyProfile.CompanyName;
                remark = setting.CompanyProfile.Remark;
                CYDETOR.TelroNex.Common.FiscalYear fiscalYear = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting);
                fiscalYearStart = fiscalYear.FiscalYearStartDate;
                actualDataStart = fiscalYear.ActualDataStartDate;
                createdBy = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            }
            StartXmlWriter(rootName, productName, productVersion, company, remark, fiscalYearStart, actualDataStart, createdBy);
        }

        /// <summary>Starts the file with the header given.</summary>
        public void StartXmlWriter(string rootName, string productName, string productVersion, string company, string remark,
            DateTime fiscalYearStartDate, DateTime actualDataStartDate, string createdBy)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.Encoding = new UTF8Encoding(false);
            myXmlWriter = XmlWriter.Create(myXmlFileName, settings);
            myXmlWriter.WriteStartDocument();
            myXmlWriter.WriteStartElement(rootName);
            myXmlWriter.WriteAttributeString(HeaderCreator, XmlCreator.TelroNex.ToString());
            myXmlWriter.WriteAttributeString(HeaderProductName, productName ?? "");
            myXmlWriter.WriteAttributeString(HeaderProductVersion, productVersion ?? "");
            myXmlWriter.WriteAttributeString(HeaderCompletedVersion, ApplicationVersion.DBVersion);
            myXmlWriter.WriteAttributeString(HeaderCompany, company ?? "");
            myXmlWriter.WriteAttributeString(HeaderRemark, remark ?? "");
            if (fiscalYearStartDate != DateTime.MinValue)
                myXmlWriter.WriteAttributeString(HeaderFiscalYearStartDate, XmlConvert.ToString(fiscalYearStartDate, XmlDateTimeSerializationMode.Unspecified));
            if (actualDataStartDate != DateTime.MinValue)
                myXmlWriter.WriteAttributeString(HeaderActualDataStartDate, XmlConvert.ToString(actualDataStartDate, XmlDateTimeSerializationMode.Unspecified));
            myXmlWriter.WriteAttributeString(HeaderCreatedBy, createdBy ?? "");
            myXmlWriter.WriteAttributeString(HeaderCreatedDateTime, XmlConvert.ToString(DateTime.Now, XmlDateTimeSerializationMode.Unspecified));
            myXmlWriter.WriteAttributeString(HeaderCreatedApplication, productName ?? "");
        }

        /// <summary>Lists documents for WriteXml; an input of a type already listed adds its keys to it.</summary>
        public void AddXmlDocumentInput(params XmlDocumentInput[] inputs)
        {
            foreach (XmlDocumentInput input in inputs)
            {
                XmlDocumentInput listed = myXmlDocumentInputs.Find(delegate (XmlDocumentInput d)
                {
                    return string.Compare(d.DocumentType, input.DocumentType, true) == 0 && d.XmlAction == input.XmlAction;
                });
                if (listed != null)
                    listed.AddRangeToKeys(input.Keys.ToArray());
                else
                    myXmlDocumentInputs.Add(new XmlDocumentInput(input.DocumentType, input.XmlAction, input.Keys.ToArray()));
            }
        }

        /// <summary>
        /// Writes the listed documents. The master data they refer to (and the masters those refer
        /// to, through LoadRelatedMasterDocument) are gathered while they are written and go first
        /// in the file, lower layers first, so an import finds them before the documents.
        /// </summary>
        public void WriteXml()
        {
            if (myXmlWriter == null)
                throw new InvalidOperationException("StartXmlWriter must come before WriteXml.");
            List<XmlDocumentInput> masters = new List<XmlDocumentInput>();
            List<XmlDocumentInput> documents = new List<XmlDocumentInput>();
            foreach (XmlDocumentInput input in myXmlDocumentInputs)
            {
                IXmlDocumentConverter converter = GetConverter(input.DocumentType);
                if (converter == null)
                    myWarnings.Add(string.Format("Document type '{0}' is not supported; not exported.", input.DocumentType));
                else if (converter is TelmeMexXmlDocumentConverter)
                    masters.Add(input);
                else
                    documents.Add(input);
            }

            StringBuilder documentXml = new StringBuilder();
            XmlWriterSettings fragment = new XmlWriterSettings();
            fragment.ConformanceLevel = ConformanceLevel.Fragment;
            fragment.Indent = true;
            using (XmlWriter docWriter = XmlWriter.Create(documentXml, fragment))
            {
                foreach (XmlDocumentInput input in documents)
                {
                    if (input.Keys.Count > 0)
                        GetConverter(input.DocumentType).WriteXML(myDBSetting, docWriter, ref masters, input.XmlAction, Distinct(input.Keys).ToArray());
                }
            }

            // The related masters: repeated until no master adds a key not yet expanded.
            Dictionary<string, List<string>> expanded = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
            bool added = true;
            while (added)
            {
                added = false;
                foreach (XmlDocumentInput input in masters.ToArray())
                {
                    TelmeMexXmlDocumentConverter converter = GetConverter(input.DocumentType) as TelmeMexXmlDocumentConverter;
                    if (converter == null)
                        continue;
                    List<string> done;
                    if (!expanded.TryGetValue(input.DocumentType, out done))
                        expanded.Add(input.DocumentType, done = new List<string>());
                    List<string> fresh = new List<string>();
                    foreach (string key in Distinct(input.Keys))
                    {
                        if (!done.Contains(key))
                            fresh.Add(key);
                    }
                    if (fresh.Count == 0)
                        continue;
                    done.AddRange(fresh);
                    converter.LoadRelatedMasterDocument(myDBSetting, ref masters, fresh.ToArray());
                    added = true;
                }
            }

            List<XmlDocumentInput> sorted = new List<XmlDocumentInput>(masters);
            sorted.Sort(delegate (XmlDocumentInput a, XmlDocumentInput b)
            {
                int la = GetConverter(a.DocumentType) is TelmeMexXmlDocumentConverter ? ((TelmeMexXmlDocumentConverter)GetConverter(a.DocumentType)).LayerOfMaster : int.MaxValue;
                int lb = GetConverter(b.DocumentType) is TelmeMexXmlDocumentConverter ? ((TelmeMexXmlDocumentConverter)GetConverter(b.DocumentType)).LayerOfMaster : int.MaxValue;
                int c = la.CompareTo(lb);
                return c != 0 ? c : masters.IndexOf(a).CompareTo(masters.IndexOf(b));
            });
            List<XmlDocumentInput> ignored = new List<XmlDocumentInput>();
            foreach (XmlDocumentInput input in sorted)
            {
                IXmlDocumentConverter converter = GetConverter(input.DocumentType);
                List<string> keys = Distinct(input.Keys);
                keys.Remove("");
                if (converter == null)
                {
                    myWarnings.Add(string.Format("Document type '{0}' is not supported; not exported.", input.DocumentType));
                    continue;
                }
                if (keys.Count > 0)
                    converter.WriteXML(myDBSetting, myXmlWriter, ref ignored, input.XmlAction, keys.ToArray());
            }
            if (documentXml.Length > 0)
                myXmlWriter.WriteRaw(documentXml.ToString());
        }

        private static List<string> Distinct(List<string> keys)
        {
            List<string> result = new List<string>();
            foreach (string k in keys)
            {
                if (!result.Contains(k))
                    result.Add(k);
            }
            return result;
        }

        /// <summary>Closes the root element and the file.</summary>
        public void EndXmlWriter()
        {
            if (myXmlWriter == null)
                return;
            myXmlWriter.WriteEndElement();
            myXmlWriter.WriteEndDocument();
            myXmlWriter.Close();
            myXmlWriter = null;
        }

        /// <summary>
        /// Makes the accounting format: XmlFileName zipped into a .acx file of the same name, which
        /// replaces the XML file; returns its path. The product's own encryption of that file is not
        /// part of the tree (only the name of its key container is), so encrypt adds none.
        /// </summary>
        public string ZipXmlFile(bool encrypt)
        {
            string zipFileName = Path.ChangeExtension(myXmlFileName, CompressedExtension);
            using (FileStream output = File.Create(zipFileName))
            using (ICSharpCode.SharpZipLib.Zip.ZipOutputStream zip = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(output))
            {
                zip.SetLevel(9);
                ICSharpCode.SharpZipLib.Zip.ZipEntry entry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(Path.GetFileName(myXmlFileName));
                entry.DateTime = File.GetLastWriteTime(myXmlFileName);
                zip.PutNextEntry(entry);
                using (FileStream input = File.OpenRead(myXmlFileName))
                    input.CopyTo(zip);
                zip.CloseEntry();
                zip.Finish();
            }
            File.Delete(myXmlFileName);
            myXmlFileName = zipFileName;
            return zipFileName;
        }
        #endregion
    }
}
