/*
 * Keeps a list of Type and Path pairs in a DataTable and round-trips it through an XML file. In
 * that file the root element holds the application name and version, followed by one ConfigInfo
 * element per pair. Load checks the name and version against the ones given to the constructor,
 * ignoring case, and throws InvalidAppConfigFileException on a mismatch; only after that does it
 * replace the rows. Callers read and edit entries through ConfigInfo wrappers that write straight
 * into the shared table, so their edits appear in the next Save. Save(fileName) and Load both
 * remember the file name, so the parameterless Save can write back to it.
 */
using System;
using CYDETOR.Localization;
using System.IO;
using System.Xml;
using System.Text;
using System.Data;

namespace CYDETOR.Configuration
{
	public class AppConfig
	{
		public const string AppConfigFileType = "File";

		string myApplicationName;
		string myVersion;
		/// <summary>
		/// Two string columns, Type and Path, with one row per entry in insertion order; duplicates
		/// are kept.
		/// </summary>
		DataTable myConfigInfoTable;

		/// <summary>
		/// Empty until Save(fileName) or Load succeeds, and Save() does nothing while it is empty.
		/// </summary>
		string myLastOpenFilename = "";

		public AppConfig(string applicationName, string version)
		{
			myApplicationName = applicationName;
			myVersion = version;
			myConfigInfoTable = new DataTable();
			myConfigInfoTable.Columns.Add("Type", System.Type.GetType("System.String"));
			myConfigInfoTable.Columns.Add("Path", System.Type.GetType("System.String"));
		}

		public void AddConfigInfo(string type, string path)
		{
			DataRow r = myConfigInfoTable.NewRow();
			r["Type"] = type;
			r["Path"] = path;
			myConfigInfoTable.Rows.Add(r);
		}

		public int Count
		{
			get
			{
				return myConfigInfoTable.Rows.Count;
			}
		}

		public string LastOpenFilename
		{
			get {return myLastOpenFilename;}
		}

		public ConfigInfo GetConfigInfo(int index)
		{
			// An out-of-range index gives null rather than an exception.
			if (index >= 0 && index < Count)
				return new ConfigInfo(myConfigInfoTable.Rows[index]);
			else
				return null;
		}

		/// <summary>
		/// Application and Version are written first because Load demands them in that order, right
		/// after the root.
		/// </summary>
		public void Save(string fileName)
		{
			XmlTextWriter r = new XmlTextWriter(fileName, Encoding.UTF8);
			r.Formatting = Formatting.Indented;
			r.WriteStartDocument();
			r.WriteStartElement("TelroNexConfig");
			r.WriteElementString("Application", myApplicationName);
			r.WriteElementString("Version", myVersion);

			foreach (DataRow configInfoRow in myConfigInfoTable.Rows)
			{
				r.WriteStartElement("ConfigInfo");
				r.WriteElementString("Type", configInfoRow["Type"].ToString());
				r.WriteElementString("Path", configInfoRow["Path"].ToString());
				r.WriteEndElement();
			}

			r.WriteEndElement();
			r.WriteEndDocument();
			r.Close();
			myLastOpenFilename = fileName;
		}

		public void Save()
		{
			if (myLastOpenFilename.Length > 0)
				this.Save(myLastOpenFilename);
		}

		/// <summary>
		/// Does nothing unless the reader is on an element named elementName, in any case. With a
		/// text child it stores the text and moves past the end tag. With no text it leaves element
		/// unchanged, and if the next node is another element the reader stays there. Calling it
		/// for Type and then for Path handles both orders: if Path comes first, the Type call does
		/// nothing and the next loop pass picks up Type.
		/// </summary>
		public void ParseXmlElement(XmlTextReader tr, string elementName, ref string element)
		{
			if (String.Compare(tr.Name, elementName, true) == 0)
			{
				tr.Read();
				if (tr.NodeType == XmlNodeType.Text)
				{
					element = tr.Value;
					while (tr.Read())
					{
						if (tr.NodeType == XmlNodeType.EndElement)
							break;
					}
					tr.Read();
				}
				else if (tr.NodeType != XmlNodeType.Element)
				{
					while (tr.NodeType != XmlNodeType.EndElement)
						tr.Read();
					tr.Read();
				}
			}
		}

		/// <summary>
		/// Each ConfigInfo element with both a non-empty Type and a non-empty Path becomes a row;
		/// other ConfigInfo elements are dropped without error, and other top-level elements are
		/// ignored.
		/// </summary>
		public void Load(string fileName)
		{
			XmlTextReader tr = new XmlTextReader(fileName);
			tr.XmlResolver = null;
			tr.WhitespaceHandling = WhitespaceHandling.None;
			tr.Read();
			if (tr.NodeType == XmlNodeType.XmlDeclaration)
				tr.Read();

			if (
				tr.NodeType == XmlNodeType.Element
				&&
				String.Compare(tr.Name, "TelroNexConfig", true) == 0
				)
			{
				tr.Read();
				if (tr.NodeType == XmlNodeType.Element
					&& String.Compare(tr.Name, "Application", true) == 0)
				{
					tr.Read();
					if (tr.NodeType == XmlNodeType.Text && String.Compare(tr.Value, myApplicationName, true) == 0)
					{
						while (tr.Read())
						{
							if (tr.NodeType == XmlNodeType.EndElement)
								break;
						}
						tr.Read();
					}
					else
						throw new InvalidAppConfigFileException(myApplicationName);
				}
				else
					throw new InvalidAppConfigFileException(myApplicationName);

				if (tr.NodeType == XmlNodeType.Element && String.Compare(tr.Name, "Version", true) == 0)
				{
					tr.Read();
					if (tr.NodeType == XmlNodeType.Text && String.Compare(tr.Value, myVersion, true) == 0)
					{
						while (tr.Read())
						{
							if (tr.NodeType == XmlNodeType.EndElement)
								break;
						}
					}
					else
						throw new InvalidAppConfigFileException(myApplicationName);
				}
				else
					throw new InvalidAppConfigFileException(myApplicationName);

				// The rows are cleared only here, so a file with the wrong name or version leaves
				// the current entries intact.
				myConfigInfoTable.Clear();
				while (tr.Read())
				{
					if (tr.NodeType == XmlNodeType.Element && String.Compare(tr.Name, "ConfigInfo", true) == 0)
					{
						string type = "";
						string path = "";

						tr.Read();
						// Type and Path children are parsed; any other child node is skipped.
						while (tr.NodeType != XmlNodeType.EndElement)
						{
							if (tr.NodeType == XmlNodeType.Element
								&& (String.Compare(tr.Name, "Type", true) == 0 || String.Compare(tr.Name, "Path", true) == 0))
							{
								ParseXmlElement(tr, "Type", ref type);
								ParseXmlElement(tr, "Path", ref path);
							}
							else
								tr.Skip();
						}//end of while (tr.NodeType != XmlNodeType.EndElement)

						//insert a new row
						if (type.Length > 0 && path.Length > 0)
						{
							this.AddConfigInfo(type, path);
						}
					}//end of if NodeType == XmlNodeType.Element && Compare="ConfigInfo"
				}//end of while(tr.Read())
			}
			else
				throw new InvalidAppConfigFileException(myApplicationName);

			tr.Close();
			// Not reached when a check throws, so LastOpenFilename keeps its earlier value.
			myLastOpenFilename = fileName;
		}//end of Load(fileName)
	}

	/// <summary>
	/// Wraps one row of AppConfig's table without copying it, so setting Type or Path changes that
	/// row and the next Save writes the change; it is obtained through AppConfig.GetConfigInfo.
	/// </summary>
	public class ConfigInfo
	{
		DataRow myRow;

		internal ConfigInfo(DataRow r)
		{
			this.myRow = r;
		}

		public string Type
		{
			get
			{
				return myRow["Type"].ToString();
			}
			set
			{
				myRow["Type"] = value;
			}
		}

		public string Path
		{
			get
			{
				return myRow["Path"].ToString();
			}
			set
			{
				myRow["Path"] = value;
			}
		}
	}
}
