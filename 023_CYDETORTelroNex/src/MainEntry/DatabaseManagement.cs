using System;
using System.IO;

using CYDETOR.Application;
using CYDETOR.Configuration;

namespace CYDETOR.TelroNex
{
	/// <summary>
	/// The program's account-book registry: the Database Management File (*.dmf, a DatabaseManager
	/// file listing the account books) in use, and the per-user application config (an AppConfig
	/// file in the user's data folder) that names which dmf files to open. One instance serves the
	/// whole program (Default); the account book the user logged into is ActiveDatabaseInfo.
	/// </summary>
	public class DatabaseManagement
	{
		/// <summary>Application name and version written into, and required of, both files.</summary>
		public const string ApplicationName = "TelroNex 2006";
		public const string ApplicationVersion = "1.0";
		/// <summary>File name of the per-user application config in PathHelper.ApplicationDataPath.</summary>
		public const string AppConfigFileName = "A2006.config";

		private static DatabaseManagement myDefault = new DatabaseManagement();
		private static DatabaseInfo myActiveDatabaseInfo;

		private DatabaseManager myDatabaseManager = new DatabaseManager(ApplicationName, ApplicationVersion);
		private AppConfig myAppConfig = new AppConfig(ApplicationName, ApplicationVersion);

		public static DatabaseManagement Default
		{
			get { return myDefault; }
		}

		/// <summary>The account book in use; null until one is chosen at login.</summary>
		public static DatabaseInfo ActiveDatabaseInfo
		{
			get { return myActiveDatabaseInfo; }
			set { myActiveDatabaseInfo = value; }
		}

		/// <summary>Where new account books' database files go (the loaded dmf's default folder).</summary>
		public static string DefaultDatabaseFolder
		{
			get { return myDefault.DatabaseManager.DefaultDatabaseFolder; }
			set { myDefault.DatabaseManager.DefaultDatabaseFolder = value; }
		}

		public DatabaseManager DatabaseManager
		{
			get { return myDatabaseManager; }
		}

		public AppConfig AppConfig
		{
			get { return myAppConfig; }
		}

		/// <summary>Full path of the per-user application config file.</summary>
		public static string AppConfigFilePath
		{
			get { return Path.Combine(PathHelper.ApplicationDataPath, AppConfigFileName); }
		}

		/// <summary>
		/// Reads the per-user application config and loads the first dmf file it names that can be
		/// read. Returns false when the config is missing or empty or no named file loads; the
		/// config's entries stay in AppConfig either way (Count tells whether any exist).
		/// </summary>
		public bool LoadDefaultDatabaseManagementFile()
		{
			myAppConfig = new AppConfig(ApplicationName, ApplicationVersion);
			string configFile = AppConfigFilePath;
			if (File.Exists(configFile))
			{
				try
				{
					myAppConfig.Load(configFile);
				}
				catch (Exception ex)
				{
					StandardExceptionHandler.WriteExceptionToErrorLog(ex);
					myAppConfig = new AppConfig(ApplicationName, ApplicationVersion);
					return false;
				}
			}
			for (int i = 0; i < myAppConfig.Count; i++)
			{
				ConfigInfo info = myAppConfig.GetConfigInfo(i);
				if (info != null && string.Compare(info.Type, AppConfig.AppConfigFileType, true) == 0
					&& LoadDatabaseManagementFile(info.Path, false))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Loads the given dmf file as the account-book list. Returns false (leaving the current list
		/// as it was) when the path is empty, the file is missing or it is not a valid dmf. With
		/// saveToAppConfig the file also becomes the first entry of the per-user config, which is
		/// saved.
		/// </summary>
		public bool LoadDatabaseManagementFile(string fileName, bool saveToAppConfig)
		{
			if (fileName == null || fileName.Length == 0 || !File.Exists(fileName))
				return false;
			DatabaseManager manager = new DatabaseManager(ApplicationName, ApplicationVersion);
			try
			{
				manager.Load(fileName);
			}
			catch (Exception ex)
			{
				StandardExceptionHandler.WriteExceptionToErrorLog(ex);
				return false;
			}
			myDatabaseManager = manager;
			if (saveToAppConfig)
			{
				myAppConfig = new AppConfig(ApplicationName, ApplicationVersion);
				myAppConfig.AddConfigInfo(AppConfig.AppConfigFileType, fileName);
				SaveAppConfig();
			}
			return true;
		}

		/// <summary>Writes the per-user application config to its file.</summary>
		public void SaveAppConfig()
		{
			myAppConfig.Save(AppConfigFilePath);
		}
	}
}
