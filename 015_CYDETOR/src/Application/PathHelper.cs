using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace CYDETOR.Application
{
	/// <summary>
	/// Where the program finds its own files and keeps its data and each user's settings.
	/// </summary>
	public static class PathHelper
	{
		private const string FolderName = "CYDETOR";

		private static string EnsureFolder(string path)
		{
			Directory.CreateDirectory(path);
			return path;
		}

		/// <summary>A file in the folder the program starts from.</summary>
		public static string GetStartupFile(string fileName)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
		}

		/// <summary>The current user's data folder.</summary>
		public static string ApplicationDataPath
		{
			get { return EnsureFolder(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), FolderName)); }
		}

		/// <summary>The data folder all users share.</summary>
		public static string CommonApplicationDataPath
		{
			get { return EnsureFolder(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), FolderName)); }
		}

		/// <summary>The current user's settings folder.</summary>
		public static string UserSettingDataPath
		{
			get { return EnsureFolder(Path.Combine(ApplicationDataPath, "Setting")); }
		}

		/// <summary>Reads a setting object saved by SaveUserSetting.</summary>
		public static object LoadUserSetting(string fileName)
		{
			using (FileStream fs = File.OpenRead(Path.Combine(UserSettingDataPath, fileName)))
				return new BinaryFormatter().Deserialize(fs);
		}

		/// <summary>Saves a serializable setting object in the user's settings folder.</summary>
		public static void SaveUserSetting(object setting, string fileName)
		{
			using (FileStream fs = File.Create(Path.Combine(UserSettingDataPath, fileName)))
				new BinaryFormatter().Serialize(fs, setting);
		}
	}
}
