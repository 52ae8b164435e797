/*
 * Holds a list of database connection entries in a DataTable, together with default connection
 * values and one main server, and round-trips all of them through an XML file. Passwords are held
 * in encrypted form. Each one is encrypted with Rijndael under a static key and a fresh random IV,
 * and the IV is stored as the first 16 printable characters of the text. AddDatabaseInfo encrypts
 * the plain password it is given, so Load decrypts each stored password before passing it back in.
 * Load checks the file's application name and version, then reads the optional default and
 * main-server sections before the entries.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using System.Text;
using System.Security.Cryptography;
using System.Drawing;
using System.Globalization;
using CYDETOR.Localization;

namespace CYDETOR.Configuration
{
	public class DatabaseManager
	{
		#region IV
		// Placeholder: supply the application's 32-byte key.
		static byte[] myKey = new byte[32];
		static RandomNumberGenerator myRandom = null;

		/// <summary>
		/// Returns 16 bytes, each in the printable ASCII range 32 to 126, so the IV can sit as text
		/// at the front of the encrypted string and be read back character by character. Random
		/// bytes of 190 or more are drawn again: 190 is twice 95, so byte % 95 is uniform over the
		/// 95 values. For example, 200 is rejected, and 100 gives 32 + 5 = 37.
		/// </summary>
		internal static byte[] GetRandomIV()
		{
			byte[] bytes = new byte[16];

			// The generator is created on first use and kept in the static field for all later
			// calls.
			if (myRandom == null)
			{
				myRandom = new RNGCryptoServiceProvider();
			}

			byte[] oneByte = new byte[1];
			for (int x = 0; x < 16; x++)
			{
				do
				{
					myRandom.GetBytes(oneByte);
				}
				while (oneByte[0] >= 190);
				bytes[x] = Convert.ToByte(32 + oneByte[0] % 95);
			}
			return bytes;
		}
		#endregion

		/// <summary>
		/// Encrypts the ASCII bytes with the 32-byte key and a new IV, then returns the IV as 16
		/// characters followed by the ciphertext in Base64. With Rijndael's default 128-bit blocks
		/// and PKCS7 padding, an 8-character password pads to one 16-byte block, which is 24 Base64
		/// characters, so the result is 40 characters long. Because the IV is random, the same text
		/// encrypts to a different string each time.
		/// </summary>
		public static string EncryptPassword(string originalText)
		{
			ASCIIEncoding aOrigTextEncoding = new ASCIIEncoding();
			RijndaelManaged aRijndaelManaged = new RijndaelManaged();
			byte[] byteEncrypted;
			byte[] byteOrigText;
			byte[] iv = GetRandomIV();
			ICryptoTransform aICryptoTransform = aRijndaelManaged.CreateEncryptor(myKey, iv);
			MemoryStream aMemStream = new MemoryStream();
			CryptoStream aCryptoStream = new CryptoStream(aMemStream, aICryptoTransform, CryptoStreamMode.Write);
			// ASCIIEncoding turns any character above 127 into '?', so DecryptPassword cannot
			// recover such characters.
			byteOrigText = aOrigTextEncoding.GetBytes(originalText);
			aCryptoStream.Write(byteOrigText, 0, byteOrigText.Length);
			// Writes the padded last block; without it ToArray would return the ciphertext without
			// its final block.
			aCryptoStream.FlushFinalBlock();
			byteEncrypted = aMemStream.ToArray();
			aMemStream.Close();
			aCryptoStream.Close();
			// Every IV byte is in 32 to 126, so ASCII GetString maps each byte to exactly one
			// character and the prefix is always 16 characters long.
			return aOrigTextEncoding.GetString(iv) + Convert.ToBase64String(byteEncrypted);
		}

		/// <summary>
		/// Reverses EncryptPassword: the first 16 characters become the IV bytes and the rest is
		/// Base64 ciphertext. Input shorter than 16 characters throws ArgumentException. A prefix
		/// character above 255 makes Convert.ToByte throw, and a malformed remainder makes
		/// FromBase64String throw; every caller in this class catches these and falls back to an
		/// empty string.
		/// </summary>
		public static string DecryptPassword(string encryptedBase64)
		{
			if (encryptedBase64.Length < 16)
				throw new ArgumentException("encryptedBase64 < 16");

			byte[] iv = new byte[16];
			for (int x = 0; x < 16; x++)
			{
				iv[x] = Convert.ToByte(encryptedBase64[x]);
			}
			encryptedBase64 = encryptedBase64.Substring(16);

			byte[] byteDecrypted, byteEncrypted;
			byteEncrypted = Convert.FromBase64String(encryptedBase64);

			ASCIIEncoding aDecryptedTextEncoding = new ASCIIEncoding();
			RijndaelManaged aRijndaelManaged = new RijndaelManaged();
			ICryptoTransform aICryptoTransform = aRijndaelManaged.CreateDecryptor(myKey, iv);
			MemoryStream aMemStream = new MemoryStream(byteEncrypted);
			CryptoStream aCryptoStream = new CryptoStream(aMemStream, aICryptoTransform, CryptoStreamMode.Read);
			// The buffer is as long as the ciphertext, which is at least as long as the unpadded
			// plain text, so the unused tail stays zero.
			byteDecrypted = new byte[byteEncrypted.Length];

			aCryptoStream.Read(byteDecrypted, 0, byteDecrypted.Length);
			aMemStream.Close();
			aCryptoStream.Close();

			// The trailing '\0' characters are those unused buffer bytes. For example, a
			// 5-character password decrypted into a 16-byte buffer leaves 11 zeros for TrimEnd to
			// remove, and a password that itself ends in '\0' loses those characters too.
			return aDecryptedTextEncoding.GetString(byteDecrypted).TrimEnd(new char[] {'\0'});
		}

		/// <summary>
		/// Load compares these with the file's Application and Version elements, ignoring case, and
		/// Save writes them.
		/// </summary>
		string myApplicationName;
		string myVersion;

		/// <summary>
		/// The short AddDatabaseInfo overload uses these defaults, and Save writes them to the
		/// DefaultValue section; Load overwrites any that the file contains.
		/// </summary>
		string myDefaultServerName;
		string myDefaultSAName;
		/// <summary>
		/// Holds encrypted text, not the plain password; Save writes it unchanged, and Load stores
		/// the file's text unchanged.
		/// </summary>
		string myDefaultSAPassword;
		string myDefaultDatabaseFolder;
		string myDefaultServerBackupFolder;
		string myDefaultClientBackupFolder;

		/// <summary>
		/// These start empty and are saved in the MainServer section; the password field holds
		/// encrypted text.
		/// </summary>
		string myMainServerName = "";
		string myMainServerSAName = "";
		string myMainServerSAPassword = "";

		/// <summary>
		/// The SAPassword column holds encrypted text, and InternalID holds a number taken from
		/// myInternalCounter.
		/// </summary>
		DataTable myDatabaseInfoTable;
		/// <summary>
		/// Starts at zero and is only ever incremented, never reset by Clear or Load, so each row
		/// added by this instance gets a distinct InternalID for RemoveDatabaseInfo(DataRow) to
		/// search on.
		/// </summary>
		int myInternalCounter;

		/// <summary>
		/// Set by a successful Save(fileName) or Load; until then it is empty and Save() does
		/// nothing.
		/// </summary>
		string myLastOpenFilename = "";

		public DatabaseManager(string applicationName, string version)
		{
			myApplicationName = applicationName;
			myVersion = version;

			// These values apply until Load finds a DefaultValue section or a setter changes them.
			myDefaultServerName = "(local)";
			myDefaultSAName = "sa";
			// Defaults are kept in encrypted form, as in the file, and this one is decrypted
			// before being passed to AddDatabaseInfo.
			myDefaultSAPassword = DatabaseManager.EncryptPassword("CHANGE_ME");
			myDefaultDatabaseFolder = @"C:\TelroNex Data";
			myDefaultServerBackupFolder = @"C:\TelroNex Data\Backup";
			myDefaultClientBackupFolder = @"C:\TelroNex Data\Backup";

			myDatabaseInfoTable = new DataTable();
			myDatabaseInfoTable.Columns.Add("ServerName", System.Type.GetType("System.String"));
			myDatabaseInfoTable.Columns.Add("SAName", System.Type.GetType("System.String"));
			myDatabaseInfoTable.Columns.Add("SAPassword", System.Type.GetType("System.String"));
			myDatabaseInfoTable.Columns.Add("DatabaseName", System.Type.GetType("System.String"));
			myDatabaseInfoTable.Columns.Add("ServerBackupFolder", System.Type.GetType("System.String"));
			myDatabaseInfoTable.Columns.Add("ClientBackupFolder", System.Type.GetType("System.String"));
			myDatabaseInfoTable.Columns.Add("CompanyName", System.Type.GetType("System.String"));
			myDatabaseInfoTable.Columns.Add("Remark", System.Type.GetType("System.String"));
			// Holds a Color ARGB integer; Load uses white when the file gives none.
			myDatabaseInfoTable.Columns.Add("RemarkColor", System.Type.GetType("System.Int32"));
			myDatabaseInfoTable.Columns.Add("DatabaseVersion", System.Type.GetType("System.String"));
			myDatabaseInfoTable.Columns.Add("IsRegistered", System.Type.GetType("System.Boolean"));
			myDatabaseInfoTable.Columns.Add("InternalID", System.Type.GetType("System.Int32"));
		}

		public string DefaultServerName
		{
			get{ return myDefaultServerName; }
			set{ myDefaultServerName = value; }
		}

		public string DefaultSAName
		{
			get{ return myDefaultSAName; }
			set{ myDefaultSAName = value; }
		}

		public string DefaultDatabaseFolder
		{
			get{ return myDefaultDatabaseFolder; }
			set{ myDefaultDatabaseFolder = value; }
		}

		public string DefaultServerBackupFolder
		{
			get{ return myDefaultServerBackupFolder; }
			set{ myDefaultServerBackupFolder = value; }
		}
		public string DefaultClientBackupFolder
		{
			get{ return myDefaultClientBackupFolder; }
			set{ myDefaultClientBackupFolder = value; }
		}

		/// <summary>
		/// Exposes the live table, so a caller who adds or deletes rows through it changes what
		/// Save writes.
		/// </summary>
		public DataTable DatabaseInfoTable
		{
			get{return myDatabaseInfoTable;}
		}

		public string MainServerName
		{
			get {return myMainServerName;}
			set {myMainServerName = value;}
		}

		public string MainServerSAName
		{
			get {return myMainServerSAName;}
			set {myMainServerSAName = value;}
		}

		/// <summary>
		/// Decrypts on every read and returns an empty string when nothing is stored or decryption
		/// fails, so a corrupt file value reads as no password instead of throwing.
		/// </summary>
		public string MainServerSAPassword
		{
			get
			{
				if (myMainServerSAPassword.Length == 0)
					return "";
				else
				{
					try
					{
						return DecryptPassword(myMainServerSAPassword);
					}
					catch
					{
						return "";
					}
				}
			}
			set 
			{
				// Each set stores a new encryption with a new IV. An empty string encrypts to one
				// padded block, which is not empty, and the getter decrypts it back to an empty
				// string.
				myMainServerSAPassword = DatabaseManager.EncryptPassword(value);
			}
		}
		public string LastOpenFilename {get {return myLastOpenFilename;}}

		/// <summary>
		/// Takes the password as plain text and stores it encrypted; every other value is stored as
		/// given, with no check for duplicates or empty values.
		/// </summary>
		public void AddDatabaseInfo
			(
			string serverName,
			string saName,
			string saPassword,
			string databaseName,
			string serverBackupFolder,
			string clientBackupFolder,
			string companyName,
			string remark,
			int remarkColor,
			string databaseVersion,
			bool isRegistered
			)
		{
			DataRow r = myDatabaseInfoTable.NewRow();
			r["ServerName"] = serverName;
			r["SAName"] = saName;
			r["SAPassword"] = DatabaseManager.EncryptPassword(saPassword);
			r["DatabaseName"] = databaseName;
			r["ServerBackupFolder"] = serverBackupFolder;
			r["ClientBackupFolder"] = clientBackupFolder;
			r["CompanyName"] = companyName;
			r["Remark"] = remark;
			r["RemarkColor"] = remarkColor;
			r["DatabaseVersion"] = databaseVersion;
			r["IsRegistered"] = isRegistered;
			// Post-increment, so the first row gets 0 and the next gets 1.
			r["InternalID"] = myInternalCounter++;
			myDatabaseInfoTable.Rows.Add(r);
		}

		/// <summary>
		/// Decrypts myDefaultSAPassword before passing it to the overload that encrypts it, so
		/// these rows hold a once-encrypted password.
		/// </summary>
		public void AddDatabaseInfo
			(
			string databaseName,
			string serverBackupFolder,
			string clientBackupFolder,
			string companyName,
			string remark,
			int remarkColor,
			string databaseVersion,
			bool isRegistered
			)
		{
			// The server name and SA name are the defaults at the time of the call; changing the
			// defaults later does not touch rows that were already added.
			this.AddDatabaseInfo
				(
				myDefaultServerName,
				myDefaultSAName,
				GetPlainDefaultSAPassword(),
				databaseName, 
				serverBackupFolder, 
				clientBackupFolder, 
				companyName, 
				remark, 
				remarkColor, 
				databaseVersion, 
				isRegistered
				);
		}

		/// <summary>
		/// Returns an empty string when the stored default cannot be decrypted, for example after
		/// Load read a SAPassword that is not in EncryptPassword's form, so the row gets an
		/// encrypted empty password instead of an exception.
		/// </summary>
		private string GetPlainDefaultSAPassword()
		{
			try
			{
				return DecryptPassword(myDefaultSAPassword);
			}
			catch
			{
				return "";
			}
		}

		public int Count
		{
			get
			{
				return myDatabaseInfoTable.Rows.Count;
			}
		}

		public DatabaseInfo GetDatabaseInfo(int index)
		{
			// The returned DatabaseInfo is bound to the live row; an out-of-range index gives
			// null.
			if (index >= 0 && index < this.Count)
				return new DatabaseInfo(this, myDatabaseInfoTable.Rows[index]);
			else
				return null;
		}

		public DatabaseInfo GetDatabaseInfo(DataRow row)
		{
			// Throws when the row comes from another table, so the DatabaseInfo only ever wraps a
			// row this manager saves.
			if (! row.Table.Equals(this.myDatabaseInfoTable))
				throw new InvalidOperationException("The data row does not belong to DatabaseInfoTable.");
            
			return new DatabaseInfo(this, row);
		}

		public void RemoveDatabaseInfo(int index)
		{
			// An out-of-range index is ignored without error.
			if (index >= 0 && index < this.Count)
			{
				// Delete only marks the row, and AcceptChanges then removes it, so Count drops and
				// every later index shifts down by one.
				myDatabaseInfoTable.Rows[index].Delete();
				myDatabaseInfoTable.AcceptChanges();
			}
		}

		/// <summary>
		/// Finds rows by InternalID rather than by reference. A null row, or an ID with no match,
		/// does nothing.
		/// </summary>
		public void RemoveDatabaseInfo(DataRow row)
		{
			if (row != null)
			{
				int internalID = CYDETOR.Data.Convert.ToInt32(row["InternalID"]);
				// The ID is an integer, so the filter reads, for example, "InternalID = 7" and
				// needs no quoting.
				DataRow[] searchResult = myDatabaseInfoTable.Select("InternalID = " + internalID.ToString());
				if (searchResult.Length > 0)
				{
					for (int i = 0 ; i < searchResult.Length;  i++)
					{
						searchResult[i].Delete();
					}
					myDatabaseInfoTable.AcceptChanges();
				}
			}
		}

		/// <summary>
		/// Removes all rows but leaves the defaults, the main server, the file name and
		/// myInternalCounter as they are, so new rows keep getting fresh IDs.
		/// </summary>
		public void Clear()
		{
			myDatabaseInfoTable.Clear();
		}

		public void Save(string fileName)
		{
			// Commits pending deletions first, because reading the columns of a row that is marked
			// deleted but still in Rows would throw in the loop below.
			myDatabaseInfoTable.AcceptChanges();

			XmlTextWriter r = new XmlTextWriter(fileName, Encoding.UTF8);
			r.Formatting = Formatting.Indented;
			r.WriteStartDocument();
			r.WriteStartElement("TelroNexDatabase");

			r.WriteElementString("Application", myApplicationName);
			r.WriteElementString("Version", myVersion);

			r.WriteStartElement("DefaultValue");
			r.WriteElementString("ServerName", myDefaultServerName);
			r.WriteElementString("SAName", myDefaultSAName);
			// The default password is written in its stored, encrypted form, and the same holds
			// for the main-server password below.
			r.WriteElementString("SAPassword", myDefaultSAPassword);
			r.WriteElementString("DatabaseFolder", myDefaultDatabaseFolder);
			r.WriteElementString("ServerBackupFolder", myDefaultServerBackupFolder);
			r.WriteElementString("ClientBackupFolder", myDefaultClientBackupFolder);
			r.WriteEndElement();
			
			r.WriteStartElement("MainServer");
			r.WriteElementString("ServerName", myMainServerName);
			r.WriteElementString("SAName", myMainServerSAName);
			r.WriteElementString("SAPassword", myMainServerSAPassword);
			r.WriteEndElement();
			
			foreach (DataRow dbInfoRow in myDatabaseInfoTable.Rows)
			{
				r.WriteStartElement("DatabaseInfo");
				r.WriteElementString("ServerName", dbInfoRow["ServerName"].ToString());
				r.WriteElementString("SAName", dbInfoRow["SAName"].ToString());
				// Row passwords are written exactly as the table holds them, which is the
				// encrypted text AddDatabaseInfo stored.
				r.WriteElementString("SAPassword", dbInfoRow["SAPassword"].ToString());
				r.WriteElementString("DatabaseName", dbInfoRow["DatabaseName"].ToString());
				r.WriteElementString("ServerBackupFolder", dbInfoRow["ServerBackupFolder"].ToString());
				r.WriteElementString("ClientBackupFolder", dbInfoRow["ClientBackupFolder"].ToString());
				r.WriteElementString("CompanyName", dbInfoRow["CompanyName"].ToString());
				r.WriteElementString("Remark", dbInfoRow["Remark"].ToString());
				// The ARGB integer is written in its ToString form, which Load parses back with
				// Convert.ToInt32.
				r.WriteElementString("RemarkColor", dbInfoRow["RemarkColor"].ToString());
				r.WriteElementString("DatabaseVersion", dbInfoRow["DatabaseVersion"].ToString());
				// Written as bool.ToString ("True"/"False"); Load counts "True" or "Yes" as
				// registered.
				r.WriteElementString("IsRegistered", dbInfoRow["IsRegistered"].ToString());
				r.WriteEndElement();
			}

			r.WriteEndElement();
			r.WriteEndDocument();
			r.Close();
			myLastOpenFilename = fileName;
		}

		/// <summary>
		/// Writes to the file last saved or loaded, and does nothing before either has happened.
		/// </summary>
		public void Save()
		{
			if (myLastOpenFilename.Length > 0)
				this.Save(myLastOpenFilename);
		}

		/// <summary>
		/// Reads one simple element at the reader's position and sets name to its name. An empty
		/// element sets value to "", and an element without a text child leaves value unchanged.
		/// The reader then moves past the end tag and the method returns true. On any other node it
		/// returns false without moving, which is why callers Read in their else branch.
		/// </summary>
		public bool GetXmlElementNameValue(XmlTextReader tr, ref string name, ref string value)
		{

			if (tr.NodeType == XmlNodeType.Element)
			{
				name = tr.Name;
				if (tr.IsEmptyElement)
				{
					value = "";
					tr.Read();
				}
				else
				{
					tr.Read();
					if (tr.NodeType == XmlNodeType.Text) //process value
					{
						value = tr.Value;
						tr.Read();
					}
					//expect closing element
					while ((tr.NodeType != XmlNodeType.EndElement) && (String.Compare(tr.Name, name, true) != 0))
						tr.Read();
					// Steps past the end tag, so the reader stands on the next sibling or on the
					// parent's end tag.
					tr.Read();
				}
				return true;
			}
			else
				return false;
		}
        
		/// <summary>
		/// Checks the root, Application and Version in that order and throws
		/// InvalidDatabaseManagementFileException at the first mismatch, before any state has
		/// changed. DefaultValue and MainServer are optional, but they are recognized only in that
		/// order and before the entries. The finally block closes the reader on every path.
		/// </summary>
		public void Load(string fileName)
		{
			XmlTextReader tr = new XmlTextReader(fileName);
			try
			{
				// With no resolver, external DTDs and entities are not fetched during reading.
				tr.XmlResolver = null;
				// With whitespace dropped, each Read lands on a meaningful node, and the position
				// checks below depend on that.
				tr.WhitespaceHandling = WhitespaceHandling.None;

				tr.Read();
				if (tr.NodeType == XmlNodeType.XmlDeclaration)
					tr.Read();
				if (
					tr.NodeType == XmlNodeType.Element
					&& 
					String.Compare(tr.Name, "TelroNexDatabase", true) == 0
					)
				{
					tr.Read();
					if (tr.NodeType == XmlNodeType.Element && String.Compare(tr.Name, "Application", true) == 0)
					{
						tr.Read();
						if (tr.NodeType == XmlNodeType.Text && String.Compare(tr.Value, myApplicationName, true) == 0)
						{
							while (tr.Read())
							{
								if (tr.NodeType == XmlNodeType.EndElement)
									break;
							}
							// After the Application end tag, the reader is on the next element,
							// which must be Version.
							tr.Read();
						}
						else
							throw new InvalidDatabaseManagementFileException(myApplicationName);
					}
					else
						throw new InvalidDatabaseManagementFileException(myApplicationName);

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
							tr.Read();
						}
						else
							throw new InvalidDatabaseManagementFileException(myApplicationName);
					}
					else
						throw new InvalidDatabaseManagementFileException(myApplicationName);
           
					if (tr.NodeType == XmlNodeType.Element && String.Compare(tr.Name, "DefaultValue", true) == 0)
					{
						tr.Read();
						while (tr.NodeType != XmlNodeType.EndElement && String.Compare(tr.Name, "DefaultValue", true) != 0)
						{
							string elementName = "";
							string elementValue = "";
							// GetXmlElementNameValue moves past each child element; text and other
							// nodes are stepped over by the else branch, so the loop advances
							// either way.
							if (GetXmlElementNameValue(tr, ref elementName, ref elementValue))
							{
								if (String.Compare(elementName, "ServerName", true) == 0)
								{
									myDefaultServerName = elementValue;
								}
								else if (String.Compare(elementName, "SAName", true) == 0)
								{
									myDefaultSAName = elementValue;
								}
								else if (String.Compare(elementName, "SAPassword", true) == 0)
								{
									// Stored exactly as read; GetPlainDefaultSAPassword later
									// turns anything not in EncryptPassword's form into an empty
									// password.
									myDefaultSAPassword = elementValue;
								}
								else if (String.Compare(elementName, "DatabaseFolder", true) == 0)
								{
									myDefaultDatabaseFolder = elementValue;
								}
								else if (String.Compare(elementName, "ServerBackupFolder", true) == 0)
								{
									myDefaultServerBackupFolder = elementValue;
								}
								else if (String.Compare(elementName, "ClientBackupFolder", true) == 0)
								{
									myDefaultClientBackupFolder = elementValue;
								}
							}
							else
								tr.Read();
						}//end of while (tr.NodeType != XmlNodeType.EndElement && String.Compare(tr.Name, "DefaultValue", true) != 0)
						// Steps past the DefaultValue end tag, on to MainServer or the first
						// entry.
						tr.Read();
					}

					if (tr.NodeType == XmlNodeType.Element && String.Compare(tr.Name, "MainServer", true) == 0)
					{
						tr.Read();
						while (tr.NodeType != XmlNodeType.EndElement && String.Compare(tr.Name, "MainServer", true) != 0)
						{
							string elementName = "";
							string elementValue = "";
							if (GetXmlElementNameValue(tr, ref elementName, ref elementValue))
							{
								if (String.Compare(elementName, "ServerName", true) == 0)
								{
									myMainServerName = elementValue;
								}
								else if (String.Compare(elementName, "SAName", true) == 0)
								{
									myMainServerSAName = elementValue;
								}
								else if (String.Compare(elementName, "SAPassword", true) == 0)
								{
									// Kept in encrypted form, which is the form the
									// MainServerSAPassword getter expects.
									myMainServerSAPassword = elementValue;
								}
							}
							else
								tr.Read();
						}//end of while (tr.NodeType != XmlNodeType.EndElement && String.Compare(tr.Name, "MainServer", true) != 0)
						tr.Read();
					}

					// Existing rows are dropped only now, after the header checks have passed.
					myDatabaseInfoTable.Clear();

					// A do-while is used because the reader already stands on the first node after
					// MainServer; reading first would skip that node, which can be the first
					// DatabaseInfo.
					do
					{
						if (tr.NodeType == XmlNodeType.Element && String.Compare(tr.Name, "DatabaseInfo", true) == 0)
						{
							string serverName = "";
							string saName = "";
							string saPassword = "";
							string databaseName = "";
							string companyName = "";
							string remark = "";
							string remarkColor = "";
							string databaseVersion = "";
							string isRegistered = "";
							string serverBackupFolder = "";
							string clientBackupFolder = "";

							// Moves to the first child; the inner loop stops at the DatabaseInfo
							// end tag, and the outer while reads past it.
							tr.Read();
							while (tr.NodeType != XmlNodeType.EndElement && String.Compare(tr.Name, "DatabaseInfo", true) != 0)
							{
								string elementName = "";
								string elementValue = "";
								if (GetXmlElementNameValue(tr, ref elementName, ref elementValue))
								{
									if (String.Compare(elementName, "ServerName", true) == 0)
									{
										serverName = elementValue;
									}
									else if (String.Compare(elementName, "SAName", true) == 0)
									{
										saName = elementValue;
									}
									else if (String.Compare(elementName, "SAPassword", true) == 0)
									{
										saPassword = elementValue;
									}
									else if (String.Compare(elementName, "DatabaseName", true) == 0)
									{
										databaseName = elementValue;
									}
									else if (String.Compare(elementName, "ServerBackupFolder", true) == 0)
									{
										serverBackupFolder = elementValue;
									}
									else if (String.Compare(elementName, "ClientBackupFolder", true) == 0)
									{
										clientBackupFolder = elementValue;
									}
									else if (String.Compare(elementName, "CompanyName", true) == 0)
									{
										companyName = elementValue;
									}
									else if (String.Compare(elementName, "Remark", true) == 0)
									{
										remark = elementValue;
									}
									else if (String.Compare(elementName, "RemarkColor", true) == 0)
									{
										remarkColor = elementValue;
									}
									else if (String.Compare(elementName, "DatabaseVersion", true) == 0)
									{
										databaseVersion = elementValue;
									}
									else if (String.Compare(elementName, "IsRegistered", true) == 0)
									{
										isRegistered = elementValue;
									}
								}
								else
									tr.Read();
							}//end of while (tr.NodeType != XmlNodeType.EndElement && String.Compare(tr.Name, "DatabaseInfo", true) != 0)

							//insert a new row
							if (
								serverName.Length > 0 && databaseName.Length > 0
								&& databaseVersion.Length > 0
								)
							{
								// An entry needs ServerName, DatabaseName and DatabaseVersion, and
								// one missing any of them is dropped without error. RemarkColor
								// falls back to white when it is empty or not an integer, so "abc"
								// gives Color.White.ToArgb().
								int actualRemarkColor = System.Drawing.Color.White.ToArgb();
								if (remarkColor.Length > 0)
								{
									try
									{
										// Convert.ToInt32 throws on text that is not a number or
										// is outside the Int32 range, and the empty catch keeps
										// the white default.
										actualRemarkColor = System.Convert.ToInt32(remarkColor);
									}
									catch
									{
									}
								}

								bool actualIsRegistered;
								// Only "Yes" or "True", any case, counts as registered; everything
								// else is false.
								if (String.Compare(isRegistered, "Yes", true, CultureInfo.InvariantCulture) == 0
									|| String.Compare(isRegistered, bool.TrueString, true, CultureInfo.InvariantCulture) == 0)
									actualIsRegistered = true;
								else 
									actualIsRegistered = false;

								string actualSAPassword;
								try
								{
									// Decrypted here because AddDatabaseInfo encrypts again with a
									// new IV, so the stored text changes on every load while the
									// password stays the same. A value that cannot be decrypted
									// becomes an empty password.
									actualSAPassword = DatabaseManager.DecryptPassword(saPassword);
								}
								catch
								{
									actualSAPassword = "";
								}

								// Each loaded row gets a new InternalID from myInternalCounter, so
								// IDs used before the load are not reused.
								this.AddDatabaseInfo
									(
									serverName,
									saName,
									actualSAPassword,
									databaseName,
									serverBackupFolder, 
									clientBackupFolder, 
									companyName,
									remark,
									actualRemarkColor,
									databaseVersion,
									actualIsRegistered
									);
							}
						}//end of if (tr.NodeType == XmlNodeType.Element && String.Compare(tr.Name, "DatabaseInfo", true) == 0)
					}
					while (tr.Read());
				}
				else
					throw new InvalidDatabaseManagementFileException(myApplicationName);
			}
			finally
			{
				// Closing in finally releases the file even when a header check throws.
				tr.Close();
			}

			// Reached only when loading has succeeded.
			myLastOpenFilename = fileName;
		}//end of Load(fileName)
	}
}
