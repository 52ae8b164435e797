using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Runtime.Serialization;
using CYDETOR.Application;
using CYDETOR.Localization;


namespace CYDETOR.TelroNex.PlugIn
{
	/// <summary>
	/// Summary description for PlugIn.
	/// </summary>
	public class PlugInInfo
	{
		/// <summary>
		/// These fields are internal, so code in this assembly fills them in; elsewhere they can
		/// only be read through the properties below. Loaded is the only state with a public
		/// setter.
		/// </summary>
		internal string myAssemblyFileName;
		internal Assembly myAssembly;
		internal string myName;
		internal string myVersion;
		internal Guid myGuid;
		internal IPlugIn myPlugIn;
		private bool myLoaded;

		public string AssemblyFileName
		{
			get
			{
				return myAssemblyFileName;
			}
		}
		
		public string PlugInFolder
		{
			get
			{
				// Null when no assembly file name is set. For example, "C:\PlugIns\Sample.dll"
				// gives "C:\PlugIns".
				return Path.GetDirectoryName(myAssemblyFileName);
			}
		}

		public Assembly Assembly
		{
			get
			{
				return myAssembly;
			}
		}

		public string Name
		{
			get
			{
				return myName;
			}
		}

		public string Version
		{
			get
			{
				return myVersion;
			}
		}

		public Guid Guid
		{
			get
			{
				return myGuid;
			}
		}

		public IPlugIn PlugIn
		{
			get
			{
				return myPlugIn;
			}
		}

		public bool Loaded
		{
			get
			{
				return myLoaded;
			}
			set
			{
				myLoaded = value;
			}
		}

		/// <summary>
		/// Specified the name of the access right XML file.
		/// This file will be stored together with the plug-in assembly.
		/// <para></para>
		/// <para></para>
		/// For example, while the assembly file name is
		/// "SampleCode\PlugIn.FriendFinder.dll", the access right XML file name should be
		/// "SampleCode\SampleCode.AccessRight.xml".
		/// </summary>
        [Obsolete("Use new access right framework.")]
        public string AccessRightFilename
		{
			get
			{
				return myAccessRightFilename;
			}
			set
			{
				myAccessRightFilename = value;
			}
		}

 

        public string SystemReportFilename
        {
            get
            {
                return mySystemReportFilename;
            }
            set
            {
                mySystemReportFilename = value;
            }
        }

		/// <summary>
		/// Specified the Tools Menu Caption where the plug-in will be placed.
		/// <para></para>
		/// *Please contact our support for the meaning of special character.
		/// <para></para>
		/// *If the caption is empty, the plug-in will appeared as the first tools menu.
		/// <para></para>
		/// *The purpose of this property is to group the plug-ins from a company in a
		/// single menu. (ie: Company A having Menu "A Plug-Ins" with 3 plug-ins under
		/// his control. We can now choose to group it in 1 menu by having 
		/// "+A +Plug-In +s".)
		/// <para></para>
		/// *Disclaimer
		/// <para></para>
		/// It is the responsibility of the 3rd party developers to ensure this property value 
        /// is correct prior to the distribution of the assembly.
		/// </summary>
		public string MenuCaption
		{
			get
			{
				return myMenuCaption;
			}
			set
			{
				myMenuCaption = value;
			}
		}

		/// <summary>
		/// Gets the list of menus this plug-in own.
		/// <para></para>
		/// </summary>
		public List<MenuItem> MenuItems
		{
			// Returns the live list, not a copy, so callers add menu entries to it directly. The
			// field is created once and never replaced, so this is never null.
			get
			{
				return myMenuItems;
			}
		}

		/// <summary>
		/// Specified if the tools menu where this plug-in will be placed is visible.
		/// <para></para>
		/// The tools menu will be also hidden if all the menu within it is hidden.
		/// <para></para>
		/// </summary>
		public bool Visible
		{
			get
			{
				return myVisible;
			}
			set
			{
				myVisible = value;
			}
		}

		/// <summary>
		/// These default to empty strings rather than null, so callers reading them before they are
		/// set get a usable value.
		/// </summary>
		private string myAccessRightFilename = "";
		private string mySystemReportFilename = "";
		/// <summary>
		/// Localized once per instance when the object is created. A later change of language does
		/// not update an existing caption.
		/// </summary>
		private string myMenuCaption = Localizer.GetString(PlugInManagerStringId.PlugIns);
		private List<MenuItem> myMenuItems = new List<MenuItem>();
		private bool myVisible = true;
	}

	/// <summary>
	/// One node of the menu tree. An item with a ReferenceType is a leaf; one without it is a
	/// submenu that groups its SubItems.
	/// </summary>
	public class MenuItem
	{
		public PlugInInfo PlugInInfo;
		public bool BeginNewGroup;
		public bool IsSubMenu
		{
			get 
			{
				// Decided only by ReferenceType, so a leaf that also has SubItems still counts as
				// a leaf.
				return ReferenceType == null;
			}
		}

		public string MenuCaption = "";
		/// <summary>
		/// -1 marks an order that was not given. With MenuItemComparer, such items sort before any
		/// item with order 0 or more.
		/// </summary>
		public int MenuOrder = -1;
		public List<MenuItem> SubItems = new List<MenuItem>();
		public Type ReferenceType = null;
		public IMenuItem IMenuItem = null;
	}
    
	/// <summary>
	/// Summary description for MenuItemComparer.
	/// </summary>
	public class MenuItemComparer: System.Collections.IComparer
	{
		/// <summary>
		/// Both arguments must be MenuItem instances. A null or another type throws instead of
		/// comparing.
		/// </summary>
		public int Compare(object x, object y)
		{
			MenuItem item1 = (MenuItem) x;
			MenuItem item2 = (MenuItem) y;

			// A negative result puts x first: orders 2 and 5 give -3. Equal orders give 0, so the
			// sort in use decides which of the two comes first.
			return item1.MenuOrder - item2.MenuOrder;
		}
	}

	/// <summary>
	/// Summary description for PackageInfo.
	/// </summary>
	public class PlugInPackageInfo
	{
		/// <summary>
		/// Stores every value as passed, without checks. There are only getters, so the details
		/// cannot change after construction.
		/// </summary>
		public PlugInPackageInfo(
			Guid guid, 
			string name, 
			string version, 
			string manufacturer,
			string manufacturerUrl,
			string copyright,
			string salesPhone,
			string supportPhone,
			string description,
			string whatsNew,
			string assemblyFile,
			bool extractFiles,
			string minimumAccountingVersion,
			string installationScript,
			string scriptLanguage,
			DateTime createdTimeStamp)
		{
			myGuid = guid;
			myName = name;
			myVersion = version;
			myManufacturer = manufacturer;
			myManufacturerUrl = manufacturerUrl;
			myCopyright = copyright;
			mySalesPhone = salesPhone;
			mySupportPhone = supportPhone;
			myDescription = description;
			myWhatsNew = whatsNew;
			myAssemblyFile = assemblyFile;
			myExtractFiles = extractFiles;
			myMinimumAccountingVersion = minimumAccountingVersion;
			myInstallationScript = installationScript;
			myScriptLanguage = scriptLanguage;
			myCreatedTimeStamp = createdTimeStamp;
		}

		public Guid Guid
		{
			get
			{
				return myGuid;
			}
		}

		public string Name
		{
			get
			{
				return myName;
			}
		}

		public string Version
		{
			get
			{
				return myVersion;
			}
		}

		public string Manufacturer
		{
			get
			{
				return myManufacturer;
			}
		}

		public string ManufacturerUrl
		{
			get
			{
				return myManufacturerUrl;
			}
		}

		public string Copyright
		{
			get
			{
				return myCopyright;
			}
		}

		public string SalesPhone
		{
			get
			{
				return mySalesPhone;
			}
		}

		public string SupportPhone
		{
			get
			{
				return mySupportPhone;
			}
		}

		public string Description
		{
			get
			{
				return myDescription;
			}
		}

		public string WhatsNew
		{
			get
			{
				return myWhatsNew;
			}
		}

		public string AssemblyFile
		{
			get
			{
				return myAssemblyFile;
			}
		}

		public bool ExtractFiles
		{
			get
			{
				return myExtractFiles;
			}
		}

		public string MinimumAccountingVersion
		{
			get
			{
				return myMinimumAccountingVersion;
			}
		}

		public string InstallationScript
		{
			get
			{
				return myInstallationScript;
			}
		}

		public string ScriptLanguage
		{
			get
			{
				return myScriptLanguage;
			}
		}

		public DateTime CreatedTimeStamp
		{
			get
			{
				return myCreatedTimeStamp;
			}
		}

		private Guid myGuid;
		private string myName;
		private string myVersion;
		private string myManufacturer;
		private string myManufacturerUrl;
		private string myCopyright;
		private string mySalesPhone;
		private string mySupportPhone;
		private string myDescription;
		private string myWhatsNew;
		private string myAssemblyFile;
		private bool myExtractFiles;
		private string myMinimumAccountingVersion;
		private string myInstallationScript;
		private string myScriptLanguage;
		private DateTime myCreatedTimeStamp;
	}

	/// <summary>
	/// Represent exception thrown by plug-in framework.
	/// </summary>
	[Serializable]
	public class PlugInException : AppException
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <b>PlugInException</b> class.
		/// </summary>
		public PlugInException()
			: base() 
		{}
		
		/// <summary>
		/// Initializes a new instance of the <b>PlugInException</b> class 
		/// with a specified error message.
		/// </summary>
		/// <param name="message">The error message that explains the reason for the exception.</param>
		public PlugInException(string message)
			:base(message)
		{}

		/// <summary>
		/// Initializes a new instance of the <b>PlugInException</b> class
		/// with error message and inner exception.
		/// </summary>
		/// <param name="message">The error message that explains the reason for the exception.</param>
		/// <param name="innerException">The exception that is the cause of the current exception.</param>
		public PlugInException(string message, Exception innerException)
			: base(message, innerException)
		{}

		/// <summary>
		/// Initializes a new instance of the <b>PlugInException</b> class 
		/// with serialized data and streaming context.
		/// </summary>
		/// <param name="info">The object that holds the serialized object data. </param>
		/// <param name="context">The contextual information about the source or destination.</param>
		protected PlugInException(SerializationInfo info, StreamingContext context) : base (info, context)
		{}

		#endregion
    }
}
