/*
 * Writes backup metadata to an indented UTF-8 XML manifest and reads it back into a
 * DatabaseBackupInfo. Both Save overloads write the same layout: a TelroNexDatabase root, an
 * Application element holding the product name, then a BackupDatabaseInfo element with one child
 * per field. Load checks the root and the Application element, then walks the children of
 * BackupDatabaseInfo. String fields go through ParseXmlElement, and IsRegistered and
 * CompressMethod are read inline. Load and ParseXmlElement share one reader, and each parse step
 * leaves it just past the element it consumed.
 */
using System;
using System.Text;
using CYDETOR.Configuration;
using System.Xml;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Tools.BackupRestore {
    /// <summary>
    /// This class is for Loading and Saving application configuration
    /// </summary>
    public class BackupRestoreConfig {
        public const string MANIFESTFILENAME = "BackupTelroNex.manifest";
        /// <summary>
        /// The private constructor stops instances from being created, so callers use the static
        /// members.
        /// </summary>
        private BackupRestoreConfig () {
        }

        /// <summary>
        /// Save the database information to configuration file
        /// </summary>
        public static void Save(string fileName, string serverBackupFolder, string clientBackupFolder, DatabaseInfo dbInfo, CompressionMethod aCompressMethod) {
            XmlTextWriter xw = new XmlTextWriter(fileName, Encoding.UTF8);
            xw.Formatting = Formatting.Indented;
            xw.WriteStartDocument();
            xw.WriteStartElement("TelroNexDatabase");
            xw.WriteElementString("Application", CYDETOR.Application.OEM.GetCurrentOEM().ProductName);

            xw.WriteStartElement("BackupDatabaseInfo");
            xw.WriteElementString("ServerName", dbInfo.ServerName);
            xw.WriteElementString("DatabaseName", dbInfo.DatabaseName);
            xw.WriteElementString("DatabaseVersion", dbInfo.DatabaseVersion);
            xw.WriteElementString("CompanyName", dbInfo.CompanyName);
            xw.WriteElementString("FullCompanyName", dbInfo.FullCompanyName);
            xw.WriteElementString("IsRegistered", (dbInfo.IsRegistered ? "Yes" : "No"));
            xw.WriteElementString("Remark", dbInfo.Remark);
            // The colour is stored as its packed ARGB integer in decimal text; opaque red, for
            // example, becomes -65536.
            xw.WriteElementString("RemarkColor", dbInfo.RemarkColor.ToArgb().ToString());
            // BackupTime is the local clock at the moment of saving, not a value taken from
            // dbInfo.
            xw.WriteElementString("BackupTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            xw.WriteElementString("ServerBackupFolder", serverBackupFolder);
            xw.WriteElementString("ClientBackupFolder", clientBackupFolder);
            // Writes the enum name, such as "Rar", which Load compares against
            // CompressionMethod.Rar.ToString().
            xw.WriteElementString("CompressMethod", aCompressMethod.ToString());
            xw.WriteEndElement();

            xw.WriteEndElement();

            xw.WriteEndDocument();
            xw.Close();
        }

        /// <summary>
        /// Takes every value from dbInfo, including the target path and product name, so a
        /// DatabaseBackupInfo filled by Load can be written back in the same layout.
        /// </summary>
        public static void Save(DatabaseBackupInfo dbInfo) {
            XmlTextWriter xw = new XmlTextWriter(dbInfo.FileName, Encoding.UTF8);
            xw.Formatting = Formatting.Indented;
            xw.WriteStartDocument();
            xw.WriteStartElement("TelroNexDatabase");
            xw.WriteElementString("Application", dbInfo.ProductName);
            xw.WriteStartElement("BackupDatabaseInfo");
            xw.WriteElementString("ServerName", dbInfo.ServerName);
            xw.WriteElementString("DatabaseName", dbInfo.DatabaseName);
            xw.WriteElementString("DatabaseVersion", dbInfo.DatabaseVersion);
            xw.WriteElementString("CompanyName", dbInfo.CompanyName);
            xw.WriteElementString("FullCompanyName", dbInfo.FullCompanyName);
            xw.WriteElementString("IsRegistered", (dbInfo.IsRegistered ? "Yes" : "No"));
            xw.WriteElementString("Remark", dbInfo.Remark);
            // RemarkColor is already text here and is written unchanged, unlike the other
            // overload, which converts a colour.
            xw.WriteElementString("RemarkColor", dbInfo.RemarkColor);
            xw.WriteElementString("BackupTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            xw.WriteElementString("ServerBackupFolder", dbInfo.ServerBackupFolder);
            xw.WriteElementString("ClientBackupFolder", dbInfo.ClientBackupFolder);
            xw.WriteElementString("CompressMethod", dbInfo.CompressionMethod.ToString());
            xw.WriteEndElement();

            xw.WriteEndElement();

            xw.WriteEndDocument();
            xw.Close();
        }

        /// <summary>
        /// Load the database information from configuration files
        /// </summary>
        public static void Load(string fileName, DatabaseBackupInfo myDBInfo) {
            XmlTextReader xtr = new XmlTextReader(fileName);
            // Dropping whitespace hides the indentation that Save writes, so the NodeType checks
            // below land on elements directly.
            xtr.WhitespaceHandling = WhitespaceHandling.None;

            xtr.Read();
            if (xtr.NodeType == XmlNodeType.XmlDeclaration)
                xtr.Read();

            // The root must be TelroNexDatabase and its first child Application, otherwise the
            // file is rejected as the wrong kind.
            if (xtr.NodeType != XmlNodeType.Element || (string.Compare(xtr.Name, "TelroNexDatabase", true) != 0))
                throw new InvalidDatabaseManagementFileException(CYDETOR.Application.OEM.GetCurrentOEM().ProductName);

            xtr.Read();
            if (xtr.NodeType != XmlNodeType.Element || (string.Compare(xtr.Name, "Application", true) != 0))
                throw new InvalidDatabaseManagementFileException(CYDETOR.Application.OEM.GetCurrentOEM().ProductName);
            while (xtr.Read() && xtr.NodeType != XmlNodeType.EndElement) ;
            // Steps past the Application end element onto its next sibling.
            xtr.Read();
            // When BackupDatabaseInfo is absent, nothing is loaded and myDBInfo keeps the values
            // it had.
            if (xtr.NodeType == XmlNodeType.Element && (string.Compare(xtr.Name, "BackupDatabaseInfo", true) == 0)) {
                // Moves onto the first child, or onto the end element if there are no children.
                xtr.Read();
                // Each ParseXmlElement call, and the two inline blocks, consumes its element and
                // leaves the reader on the next sibling, so later calls in the same pass test the
                // following element. Elements in any order are handled; a node that no call moves
                // past, such as an unknown element or a comment, is skipped whole.
                while (xtr.NodeType != XmlNodeType.EndElement) {
                    // Records the reader position so the step below can tell whether this pass
                    // moved at all.
                    int startLine = xtr.LineNumber, startPos = xtr.LinePosition;
                    if (xtr.NodeType == XmlNodeType.Element) {
                        ParseXmlElement(xtr, "ServerName", ref myDBInfo.ServerName);
                        ParseXmlElement(xtr, "DatabaseName", ref myDBInfo.DatabaseName);
                        ParseXmlElement(xtr, "DatabaseVersion", ref myDBInfo.DatabaseVersion);
                        ParseXmlElement(xtr, "CompanyName", ref myDBInfo.CompanyName);
                        ParseXmlElement(xtr, "FullCompanyName", ref myDBInfo.FullCompanyName);
                        ParseXmlElement(xtr, "Remark", ref myDBInfo.Remark);
                        ParseXmlElement(xtr, "RemarkColor", ref myDBInfo.RemarkColor);
                        ParseXmlElement(xtr, "ServerBackupFolder", ref myDBInfo.ServerBackupFolder);
                        ParseXmlElement(xtr, "ClientBackupFolder", ref myDBInfo.ClientBackupFolder);
                        ParseXmlElement(xtr, "BackupTime", ref myDBInfo.BackupTime);

                        if (string.Compare(xtr.Name, "IsRegistered", true) == 0) {
                            xtr.Read();
                            if (xtr.NodeType == XmlNodeType.Text) {
                                // Only the exact text "No" gives false; "no", "False" or any other
                                // text counts as registered.
                                myDBInfo.IsRegistered = (xtr.Value == "No") ? false : true;
                                do {
                                } while (xtr.Read() && xtr.NodeType != XmlNodeType.EndElement);
                                // Moves past the end element onto the next sibling, the same way
                                // ParseXmlElement does.
                                xtr.Read();
                            } else if (xtr.NodeType != XmlNodeType.Element) {
                                // Handles an empty pair such as <IsRegistered></IsRegistered>: the
                                // value is left unchanged and the reader moves past the end tag.
                                while (xtr.NodeType != XmlNodeType.EndElement)
                                    xtr.Read();
                                xtr.Read();
                            }
                        }

                        if (string.Compare(xtr.Name, "CompressMethod", true) == 0) {
                            xtr.Read();
                            if (xtr.NodeType == XmlNodeType.Text) {
                                // Only the exact text "Rar" selects Rar; any other text, including
                                // "rar", falls back to Zip.
                                myDBInfo.CompressionMethod = (xtr.Value == CompressionMethod.Rar.ToString() ? CompressionMethod.Rar : CompressionMethod.Zip);
                                do {
                                } while (xtr.Read() && xtr.NodeType != XmlNodeType.EndElement);
                                xtr.Read();
                            } else if (xtr.NodeType != XmlNodeType.Element) {
                                while (xtr.NodeType != XmlNodeType.EndElement)
                                    xtr.Read();
                                xtr.Read();
                            }
                        }
                    }
                    // An unchanged position means no handler consumed this node, so it is skipped
                    // with its subtree to avoid an endless loop.
                    if (startLine == xtr.LineNumber && startPos == xtr.LinePosition)
                        xtr.Skip();
                }
            }
            xtr.Close();
        }

        /// <summary>
        /// Matches the element name case-insensitively and does nothing when it differs. On a match
        /// with text, it stores the text and leaves the reader after the end element. When the
        /// element has no text, the ref keeps its old value.
        /// </summary>
        public static void ParseXmlElement(XmlTextReader tr, String elementName, ref String element) {
            if (string.Compare(tr.Name, elementName, true) == 0) {
                tr.Read();
                if (tr.NodeType == XmlNodeType.Text) {
                    element = tr.Value;
                    do {
                    } while (tr.Read() && tr.NodeType != XmlNodeType.EndElement);
                    tr.Read();
                } else if (tr.NodeType != XmlNodeType.Element) {
                    while (tr.NodeType != XmlNodeType.EndElement)
                        tr.Read();
                    tr.Read();
                }
            }
        }
    }
}
