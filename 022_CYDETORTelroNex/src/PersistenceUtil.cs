using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using CYDETOR.Application;
using CYDETOR.Data;

namespace CYDETOR.TelroNex
{
    /// <summary>
    /// Keeps serializable objects (settings, report criteria, cached lookup data) between sessions,
    /// each whole in one file: per user (UserSetting), per user and database (CriteriaData,
    /// PrivateData, CacheData), or in a file the caller names (Setting). A load of a file that is
    /// absent or cannot be read gives null, so the caller falls back to a new object; only
    /// LoadSetting, which reads a file the user chose, lets the error through.
    /// </summary>
    public static class PersistenceUtil
    {
        /// <summary>The current user's settings folder.</summary>
        public static string UserSettingDataPath
        {
            get { return PathHelper.UserSettingDataPath; }
        }

        private static void Save(object obj, string path)
        {
            using (FileStream fs = File.Create(path))
                new BinaryFormatter().Serialize(fs, obj);
        }

        private static object Load(string path)
        {
            using (FileStream fs = File.OpenRead(path))
                return new BinaryFormatter().Deserialize(fs);
        }

        private static object LoadOrNull(string path)
        {
            if (!File.Exists(path))
                return null;
            try
            {
                return Load(path);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static string CriteriaDataPath(DBSetting dbSetting)
        {
            return dbSetting.PrivateCriteriaDataPath;
        }

        public static object LoadUserSetting(string fileName)
        {
            return LoadOrNull(Path.Combine(UserSettingDataPath, fileName));
        }

        public static void SaveUserSetting(object setting, string fileName)
        {
            PathHelper.SaveUserSetting(setting, fileName);
        }

        /// <summary>The last criteria of a report or search, kept per user and per database.</summary>
        public static object LoadCriteriaData(DBSetting dbSetting, string fileName)
        {
            return LoadOrNull(Path.Combine(CriteriaDataPath(dbSetting), fileName));
        }

        public static void SaveCriteriaData(DBSetting dbSetting, object criteria, string fileName)
        {
            Save(criteria, Path.Combine(CriteriaDataPath(dbSetting), fileName));
        }

        public static object LoadPrivateData(DBSetting dbSetting, string fileName)
        {
            return LoadOrNull(Path.Combine(dbSetting.PrivateDataPath, fileName));
        }

        public static void SavePrivateData(DBSetting dbSetting, object data, string fileName)
        {
            Save(data, Path.Combine(dbSetting.PrivateDataPath, fileName));
        }

        /// <summary>Cached lookup data of a database; null on a cache miss.</summary>
        public static object LoadCacheData(DBSetting dbSetting, string fileName)
        {
            return LoadOrNull(Path.Combine(dbSetting.PrivateCachingDataPath, fileName));
        }

        public static void SaveCacheData(DBSetting dbSetting, object data, string fileName)
        {
            Save(data, Path.Combine(dbSetting.PrivateCachingDataPath, fileName));
        }

        /// <summary>Reads an object from the file given by its full path; errors go to the caller.</summary>
        public static object LoadSetting(string filePath)
        {
            return Load(filePath);
        }

        public static void SaveSetting(object setting, string filePath)
        {
            Save(setting, filePath);
        }

        /// <summary>The criteria as bytes, to be kept elsewhere (e.g. in the database).</summary>
        public static byte[] SaveCriteriaToByteArray(object criteria)
        {
            if (criteria == null)
                return null;
            using (MemoryStream ms = new MemoryStream())
            {
                new BinaryFormatter().Serialize(ms, criteria);
                return ms.ToArray();
            }
        }

        /// <summary>Null for no bytes or bytes that do not read back.</summary>
        public static object LoadCriteriaFromByteArray(byte[] data)
        {
            if (data == null || data.Length == 0)
                return null;
            try
            {
                using (MemoryStream ms = new MemoryStream(data))
                    return new BinaryFormatter().Deserialize(ms);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
