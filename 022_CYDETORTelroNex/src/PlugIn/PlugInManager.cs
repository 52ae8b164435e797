/*
 * Manages plug-in packages. It verifies signed zip packages, stores their metadata and compressed
 * files in the PlugIn and PlugInFiles tables, extracts them into a per-plug-in cache folder, loads
 * each plug-in assembly by reflection and builds its menu entries. Initialize reads every PlugIn
 * row in Seq order and passes each GUID to LoadPlugInByGuid. That method re-extracts when the
 * cached checksum differs from the stored signature, then ValidateAssembly creates the IPlugIn
 * instance and LoadPlugIn runs its BeforeLoad and AfterLoad hooks. The plug-in list, the assembly
 * list, the access-right file list and the system-report file list are static, shared by every
 * instance, and each is guarded by locking the list itself. Error text, the database setting and
 * profile values belong to one instance, and package install and removal change only database
 * rows.
 */
namespace CYDETOR.TelroNex.PlugIn
{
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.LicenseControl;
    using CYDETOR.TelroNex.RegistryID;
    using CYDETOR.TelroNex.Scripting;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using CYDETOR.Misc;
    using ICSharpCode.SharpZipLib.Zip;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.Text;
    using System.Xml;
    using WindowsInstaller;

    /// <summary>
    /// Initialize must run before the load, menu, login or unload members are used, because they
    /// read myDBSetting and the profile values it sets; DefaultPlugInManager gives one shared
    /// instance.
    /// </summary>
    public class PlugInManager
    {
        /// <summary>
        /// Plug-in assemblies that MyResolveEventHandler can return; filled by AddPlugInAssembly,
        /// and no member removes entries from it.
        /// </summary>
        private static List<Assembly> myPlugInAssemblyList = new List<Assembly>();
        /// <summary>
        /// Full paths of access-right files imported for loaded plug-ins, each listed once.
        /// </summary>
        private static List<string> myPlugInAccessRightFileList = new List<string>();
        /// <summary>
        /// Paths of system report files registered by loaded plug-ins or host code, each listed
        /// once.
        /// </summary>
        private static List<string> mySystemReportFileList = new List<string>();
        /// <summary>
        /// Every plug-in whose assembly passed ValidateAssembly, loaded or not; it is also the lock
        /// object for every walk over the list.
        /// </summary>
        private static List<PlugInInfo> myPlugInList = new List<PlugInInfo>();
        private static PlugInManager myDefaultPlugInManager = new PlugInManager();
        /// <summary>
        /// Collects localized messages from failed extractions, loads and hook calls; only
        /// ClearPlugInAssemblyErrors and Initialize reset it, so messages pile up across calls.
        /// </summary>
        private StringBuilder myLoadPlugInAssemblyErrors = new StringBuilder();
        private DBSetting myDBSetting;
        /// <summary>
        /// Company name and first address line from the Profile table, copied into every argument
        /// object handed to plug-ins; empty until Initialize finds a Profile row.
        /// </summary>
        private string myCompanyName = "";
        private string myAddress1 = "";
        /// <summary>
        /// Raised by InstallPlugInMenu with a loaded plug-in so the host can add its menu.
        /// </summary>
        public InstallMenuEventHandler InstallMenuEvent;
        /// <summary>
        /// Raised by UninstallPlugInMenu, only for plug-ins that are no longer loaded.
        /// </summary>
        public UninstallMenuEventHandler UninstallMenuEvent;

        /// <summary>
        /// Both hooks are attached once per application domain: assembly resolution falls back to
        /// registered plug-in assemblies, and CodeDomHelper asks this class for extra plug-in
        /// assembly paths through AddDynamicAssemblies.
        /// </summary>
        static PlugInManager()
        {
            AppDomain.CurrentDomain.AssemblyResolve += MyResolveEventHandler;
            CodeDomHelper.AddDynamicAssemblies += CodeDomHelper_AddDynamicAssemblies;
        }

        /// <summary>
        /// Returns the full paths of plug-in assemblies whose upper-cased file name is absent from
        /// assemblyNameList. IndexOf compares case-sensitively against that upper-cased key, so
        /// list entries must be upper-case to match: with "ABC.DLL" in the list, a plug-in at
        /// "...\Abc.dll" gives key "ABC.DLL" and is skipped, while "abc.dll" in the list would not
        /// exclude it.
        /// </summary>
        private static string[] CodeDomHelper_AddDynamicAssemblies(List<string> assemblyNameList)
        {
            lock (PlugInList)
            {
                List<string> list = new List<string>();
                for (int i = 0; i < PlugInList.Count; i++)
                {
                    PlugInInfo info = PlugInList[i];
                    if (info != null)
                    {
                        string key = Path.GetFileName(info.AssemblyFileName).ToUpperInvariant();
                        if (assemblyNameList.IndexOf(key) < 0)
                        {
                            list.Add(info.AssemblyFileName);
                        }
                    }
                }
                // Null rather than an empty array signals that nothing needs adding.
                if (list.Count == 0)
                {
                    return null;
                }
                return list.ToArray();
            }
        }

        /// <summary>
        /// Resets the text returned by LoadPlugInAssemblyErrors.
        /// </summary>
        internal void ClearPlugInAssemblyErrors()
        {
            myLoadPlugInAssemblyErrors.Clear();
        }

        /// <summary>
        /// Builds the common argument object for plug-in hooks from the database setting, the
        /// profile values, and the current license-control type and USB key serial read from
        /// ModuleControl on each call.
        /// </summary>
        internal BaseArgs CreateBaseArgs(string plugInFolder, Guid plugInGuid)
        {
            ModuleControl control = ModuleControl.GetOrCreate(myDBSetting);
            return new BaseArgs(myDBSetting, plugInGuid, plugInFolder, myCompanyName, myAddress1, control.LicenseControlType, control.USBKeySerialNumber);
        }

        /// <summary>
        /// Takes the same inputs as CreateBaseArgs, but produces the object passed to
        /// GetLicenseStatus and UpdateLicenseStatus.
        /// </summary>
        internal LicenseStatusArgs CreateLicenseStatusArgs(string plugInFolder, Guid plugInGuid)
        {
            ModuleControl control = ModuleControl.GetOrCreate(myDBSetting);
            return new LicenseStatusArgs(myDBSetting, plugInGuid, plugInFolder, myCompanyName, myAddress1, control.LicenseControlType, control.USBKeySerialNumber);
        }

        /// <summary>
        /// Binds the manager to one database and, unless option is No, loads every plug-in recorded
        /// in the PlugIn table.
        /// </summary>
        public void Initialize(DBSetting dbSetting, PlugInLoadOption option)
        {
            this.myDBSetting = dbSetting;
            // The schema upgrade runs before any query, so that columns read later, such as
            // Signature and ScriptLanguage, exist.
            FixPlugInTableStructure(dbSetting);
            DataRow row = this.myDBSetting.GetFirstDataRow("SELECT CompanyName, Address1 FROM [Profile]", new object[0]);
            // Without a Profile row, the company name and address keep their previous values,
            // which are empty on first use.
            if (row != null)
            {
                this.myCompanyName = row["CompanyName"].ToString();
                this.myAddress1 = row["Address1"].ToString();
            }
            // The list is static, so this drops plug-ins loaded through any instance; their
            // assemblies stay registered for resolution.
            lock (PlugInList)
            {
                PlugInList.Clear();
            }
            this.myLoadPlugInAssemblyErrors.Clear();
            // The boolean result of LoadPlugInByGuid is ignored, so a failed plug-in shows only in
            // LoadPlugInAssemblyErrors and the loop moves on in Seq order.
            if (option != PlugInLoadOption.No)
            {
                foreach (DataRow plugInRow in this.myDBSetting.GetDataTable("SELECT * FROM PlugIn ORDER By Seq", true, new object[0]).Rows)
                {
                    Guid guid = (Guid) plugInRow["Guid"];
                    this.LoadPlugInByGuid(guid, option);
                }
            }
        }

        /// <summary>
        /// Returns, creating it when needed, the folder "&lt;PrivateDataPath&gt;\Plugin
        /// Cache\&lt;guid&gt;". The GUID uses the "N" format, which is 32 lower-case hex digits
        /// without dashes or braces. The shared "Plugin Cache" parent is marked hidden only when it
        /// is first created.
        /// </summary>
        private string EnsurePlugInFolder(Guid guid)
        {
            string path = Path.Combine(myDBSetting.PrivateDataPath, "Plugin Cache");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path).Attributes |= FileAttributes.Hidden;
            }
            string plugInFolder = Path.Combine(path, guid.ToString("N").ToLowerInvariant());
            if (!Directory.Exists(plugInFolder))
            {
                Directory.CreateDirectory(plugInFolder);
            }
            return plugInFolder;
        }

        /// <summary>
        /// Runs the extracted files marked ExecuteAfterExtracted and reports whether every started
        /// process exited with code 0. Only .msi and .exe files can run, and any other extension is
        /// skipped. An .msi is skipped when its product is already installed, and an .exe runs
        /// unless the installation script's Execute method returns false for it.
        /// </summary>
        private bool ExecuteExtractedFiles(string plugInFolder, DataTable table, string scriptLanguage, string script)
        {
            ScriptObject obj2 = null;
            // An empty script means every marked .exe runs without a check.
            if (script.Length > 0)
            {
                ScriptLanguage language = ScriptLanguage.CS;
                // Any value other than "VB", including the "C#" written by InstallPlugInLink,
                // compiles as C#.
                if (scriptLanguage == "VB")
                {
                    language = ScriptLanguage.VB;
                }
                // The script is compiled once and reused for every file; it must expose an Execute
                // method taking one string.
                obj2 = ScriptManager.GetOrCreate(this.myDBSetting).CreateObjectFromScript("Execute", language, script);
            }
            foreach (DataRow row in table.Rows)
            {
                bool flag = CYDETOR.Data.Convert.TextToBoolean(row["ExecuteAfterExtracted"]);
                if (flag)
                {
                    string str = row["FileName"].ToString();
                    string fileName = GetPathInFolder(plugInFolder, str);
                    switch (Path.GetExtension(str).ToLowerInvariant())
                    {
                        case ".msi":
                            IntPtr ptr;
                            // If the package cannot be opened, flag stays true and the file is
                            // still started below.
                            if (MsiInterop.MsiOpenPackageEx(fileName, MsiOpenPackageFlags.IgnoreMachineState, out ptr) == 0)
                            {
                                // A 512-character buffer of spaces is passed as the output string,
                                // with pcchValue giving its capacity; the product code comes back
                                // null-terminated inside it.
                                StringBuilder builder = new StringBuilder(0x200);
                                for (int i = 0; i < 0x200; i++)
                                {
                                    builder.Append(' ');
                                }
                                string s = builder.ToString();
                                uint pcchValue = (uint) s.Length;
                                // Any failure to read the property leaves the product code empty.
                                string productCode = (MsiInterop.MsiGetProductProperty(ptr, "ProductCode", s, ref pcchValue) == 0) ? GetNullTerminatedString(s) : "";
                                // INSTALLSTATE_DEFAULT means the product is already installed for
                                // the current user, so the package is not run again.
                                if (MsiInterop.MsiQueryProductState(productCode) == MsiInstallState.Default)
                                {
                                    flag = false;
                                }
                            }
                            break;

                        case ".exe":
                            if (obj2 != null)
                            {
                                // The script receives the file name as stored in the row, not the
                                // full path. Only a bool result changes the decision; null or any
                                // other type leaves the file to run.
                                object obj3 = obj2.RunMethod("Execute", new Type[] { typeof(string) }, new object[] { str });
                                if ((obj3 != null) && (obj3 is bool))
                                {
                                    flag = (bool) obj3;
                                }
                            }
                            break;

                        default:
                            flag = false;
                            break;
                    }
                    // Files run one at a time in table order, and each is waited for. The first
                    // nonzero exit code returns false and leaves later files unexecuted.
                    if (flag)
                    {
                        Process process = Process.Start(fileName);
                        process.WaitForExit();
                        if (process.ExitCode != 0)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Writes every stored file of the plug-in into the cache folder, restores its three UTC
        /// timestamps and runs the marked files. The package signature is written to a "checksum"
        /// file only when all those runs succeed; otherwise the file is absent, so the next
        /// LoadPlugInByGuid extracts and runs them again.
        /// </summary>
        private void ExtractPlugInFiles(Guid guid, string signature, string plugInFolder)
        {
            DataRow row = this.myDBSetting.GetFirstDataRow("SELECT * FROM PlugIn WHERE Guid=?", new object[] { guid });
            DataTable table = this.myDBSetting.GetDataTable("SELECT * FROM PlugInFiles WHERE Guid=?", true, new object[] { guid });
            foreach (DataRow row2 in table.Rows)
            {
                string str = row2["FileName"].ToString();
                // GetPathInFolder throws PlugInException for a name that resolves outside the
                // folder, which stops extraction at that file.
                string path = GetPathInFolder(plugInFolder, str);
                // Rows hold zip images made by CompressData; existing files with the same name are
                // overwritten.
                File.WriteAllBytes(path, this.UncompressData((byte[]) row2["FileImage"]));
                File.SetCreationTimeUtc(path, CYDETOR.Data.Convert.ToDateTime(row2["CreationTimeUtc"]));
                File.SetLastWriteTimeUtc(path, CYDETOR.Data.Convert.ToDateTime(row2["LastWriteTimeUtc"]));
                File.SetLastAccessTimeUtc(path, CYDETOR.Data.Convert.ToDateTime(row2["LastAccessTimeUtc"]));
            }
            if (this.ExecuteExtractedFiles(plugInFolder, table, row["ScriptLanguage"].ToString(), row["InstallationScript"].ToString()))
            {
                File.WriteAllText(Path.Combine(plugInFolder, "checksum"), signature);
            }
        }

        /// <summary>
        /// Linear search under the list lock that returns the first entry with the GUID, or null.
        /// ValidateAssembly appends entries, so the first match is the earliest one validated.
        /// </summary>
        public PlugInInfo FindPlugIn(Guid guid)
        {
            PlugInInfo info = null;
            lock (PlugInList)
            {
                for (int i = 0; i < PlugInList.Count; i++)
                {
                    if (PlugInList[i].Guid.Equals(guid))
                    {
                        info = PlugInList[i];
                        break;
                    }
                }
            }
            return info;
        }

        /// <summary>
        /// Turns each type carrying DataConsistencyMenuItemAttribute into a MenuItem of piInfo;
        /// this runs instead of the standard scan when the load option is not Standard. Only the
        /// first attribute on a type is read. A non-empty ParentMenuCaption puts the item under an
        /// existing entry whose IsSubMenu is true and whose caption matches. When no such entry
        /// exists, a new group is created from the attribute's Parent values.
        /// </summary>
        private static void FindDataConsistencyMenuItemAttribute(Type[] types, PlugInInfo piInfo)
        {
            List<MenuItem> menuItems = piInfo.MenuItems;
            Type type = typeof(DataConsistencyMenuItemAttribute);
            foreach (Type type2 in types)
            {
                object[] customAttributes = type2.GetCustomAttributes(type, false);
                if (customAttributes.Length != 0)
                {
                    DataConsistencyMenuItemAttribute attribute = (DataConsistencyMenuItemAttribute) customAttributes[0];
                    MenuItem item = new MenuItem();
                    item.MenuCaption = attribute.MenuCaption;
                    item.MenuOrder = attribute.MenuOrder;
                    item.BeginNewGroup = attribute.BeginNewGroup;
                    item.PlugInInfo = piInfo;
                    item.ReferenceType = type2;
                    if ((attribute.ParentMenuCaption != null) && (attribute.ParentMenuCaption.Length > 0))
                    {
                        MenuItem item2 = null;
                        foreach (MenuItem item3 in menuItems)
                        {
                            if (item3.IsSubMenu && (item3.MenuCaption == attribute.ParentMenuCaption))
                            {
                                item2 = item3;
                                break;
                            }
                        }
                        // A created group has no PlugInInfo or ReferenceType; it only holds
                        // sub-items.
                        if (item2 == null)
                        {
                            item2 = new MenuItem();
                            item2.MenuCaption = attribute.ParentMenuCaption;
                            item2.MenuOrder = attribute.ParentMenuOrder;
                            item2.BeginNewGroup = attribute.ParentBeginNewGroup;
                            menuItems.Add(item2);
                        }
                        item2.SubItems.Add(item);
                    }
                    else
                    {
                        menuItems.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same grouping rules as FindDataConsistencyMenuItemAttribute, driven by
        /// MenuItemAttribute. It runs for the Standard load option before FindMenuItemInterface, so
        /// attribute items come first in MenuItems.
        /// </summary>
        private static void FindMenuItemAttribute(Type[] types, PlugInInfo piInfo)
        {
            List<MenuItem> menuItems = piInfo.MenuItems;
            Type type = typeof(MenuItemAttribute);
            foreach (Type type2 in types)
            {
                object[] customAttributes = type2.GetCustomAttributes(type, false);
                if (customAttributes.Length != 0)
                {
                    MenuItemAttribute attribute = (MenuItemAttribute) customAttributes[0];
                    MenuItem item = new MenuItem();
                    item.MenuCaption = attribute.MenuCaption;
                    item.MenuOrder = attribute.MenuOrder;
                    item.BeginNewGroup = attribute.BeginNewGroup;
                    item.PlugInInfo = piInfo;
                    item.ReferenceType = type2;
                    if ((attribute.ParentMenuCaption != null) && (attribute.ParentMenuCaption.Length > 0))
                    {
                        MenuItem item2 = null;
                        foreach (MenuItem item3 in menuItems)
                        {
                            if (item3.IsSubMenu && (item3.MenuCaption == attribute.ParentMenuCaption))
                            {
                                item2 = item3;
                                break;
                            }
                        }
                        if (item2 == null)
                        {
                            item2 = new MenuItem();
                            item2.MenuCaption = attribute.ParentMenuCaption;
                            item2.MenuOrder = attribute.ParentMenuOrder;
                            item2.BeginNewGroup = attribute.ParentBeginNewGroup;
                            menuItems.Add(item2);
                        }
                        item2.SubItems.Add(item);
                    }
                    else
                    {
                        menuItems.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Collects menu items from types implementing IMenuItem. Each such type is instantiated
        /// through its parameterless constructor during the scan, and the instance is kept in
        /// MenuItem.IMenuItem. Caption, order and parent values therefore come from the instance's
        /// properties, not from an attribute.
        /// </summary>
        private static void FindMenuItemInterface(Type[] types, PlugInInfo piInfo)
        {
            List<MenuItem> menuItems = piInfo.MenuItems;
            foreach (Type type in types)
            {
                if (typeof(IMenuItem).IsAssignableFrom(type))
                {
                    IMenuItem item = (IMenuItem) Activator.CreateInstance(type);
                    MenuItem item2 = new MenuItem();
                    item2.MenuCaption = item.MenuCaption;
                    item2.MenuOrder = item.MenuOrder;
                    item2.BeginNewGroup = item.BeginNewGroup;
                    item2.PlugInInfo = piInfo;
                    item2.ReferenceType = type;
                    item2.IMenuItem = item;
                    // Parent groups can be shared with items added by FindMenuItemAttribute, since
                    // both search the same MenuItems list.
                    if ((item.ParentMenuCaption != null) && (item.ParentMenuCaption.Length > 0))
                    {
                        MenuItem item3 = null;
                        foreach (MenuItem item4 in menuItems)
                        {
                            if (item4.IsSubMenu && (item4.MenuCaption == item.ParentMenuCaption))
                            {
                                item3 = item4;
                                break;
                            }
                        }
                        if (item3 == null)
                        {
                            item3 = new MenuItem();
                            item3.MenuCaption = item.ParentMenuCaption;
                            item3.MenuOrder = item.ParentMenuOrder;
                            item3.BeginNewGroup = item.ParentBeginNewGroup;
                            menuItems.Add(item3);
                        }
                        item3.SubItems.Add(item2);
                    }
                    else
                    {
                        menuItems.Add(item2);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false both for an unknown GUID and for a validated plug-in that was declined by
        /// BeforeLoad or has been unloaded.
        /// </summary>
        public bool IsPlugInLoaded(Guid guid)
        {
            PlugInInfo info = this.FindPlugIn(guid);
            if (info == null)
            {
                return false;
            }
            return info.Loaded;
        }

        private static Assembly MyResolveEventHandler(object sender, ResolveEventArgs args)
        {
            foreach (Assembly assembly in myPlugInAssemblyList)
            {
                if (args.Name == assembly.FullName)
                {
                    return assembly;
                }
            }
            return null;
        }

        /// <summary>
        /// Loads one plug-in recorded in the PlugIn table. It ensures the cache folder, refreshes
        /// extracted files when ExtractFiles is true and the stored checksum differs, then
        /// validates and loads the assembly. Returns false for a missing row, an extraction
        /// failure, a missing assembly file, an assembly without a usable IPlugIn type, or a
        /// declined BeforeLoad.
        /// </summary>
        public bool LoadPlugInByGuid(Guid guid, PlugInLoadOption loadOption)
        {
            DataRow row = this.myDBSetting.GetFirstDataRow("SELECT * FROM PlugIn WHERE Guid=?", new object[] { guid });
            if (row == null)
            {
                return false;
            }
            string plugInFolder = this.EnsurePlugInFolder(guid);
            bool flag2 = false;
            // ExtractFiles is "T" for rows written by InstallPackage and "F" for links written by
            // InstallPlugInLink, whose assembly must already exist.
            if (CYDETOR.Data.Convert.TextToBoolean(row["ExtractFiles"]))
            {
                try
                {
                    bool flag3 = false;
                    string path = Path.Combine(plugInFolder, "checksum");
                    // Extraction runs when the checksum file is missing or its text differs from
                    // the Signature column, for example after InstallPackage stores a new
                    // package's signature. Equal text reuses the cached files without running them
                    // again.
                    if (File.Exists(path))
                    {
                        if (File.ReadAllText(path) != row["Signature"].ToString())
                        {
                            flag3 = true;
                        }
                    }
                    else
                    {
                        flag3 = true;
                    }
                    if (flag3)
                    {
                        this.ExtractPlugInFiles(guid, row["Signature"].ToString(), plugInFolder);
                    }
                    flag2 = true;
                }
                catch (Exception exception)
                {
                    this.myLoadPlugInAssemblyErrors.AppendLine(Localizer.GetString(PlugInManagerStringId.ErrorExtractPlugInToCache, guid.ToString(), row["Name"].ToString(), exception.Message));
                    if (exception.InnerException != null)
                    {
                        this.myLoadPlugInAssemblyErrors.AppendLine();
                        this.myLoadPlugInAssemblyErrors.AppendLine(Localizer.GetString(PlugInManagerStringId.InnerException, exception.InnerException.Message));
                    }
                    return false;
                }
            }
            else
            {
                flag2 = true;
            }
            if (flag2)
            {
                // Path.Combine returns AssemblyFile unchanged when it is an absolute path, so a
                // link can point outside the cache folder.
                string assemblyFileName = Path.Combine(plugInFolder, row["AssemblyFile"].ToString());
                if (!File.Exists(assemblyFileName))
                {
                    this.myLoadPlugInAssemblyErrors.AppendLine(Localizer.GetString(PlugInManagerStringId.UnableToLocatePlugInAssembly, assemblyFileName));
                    return false;
                }
                // ValidateAssembly already appends the plug-in to PlugInList, so a plug-in whose
                // load then fails still appears there with Loaded false.
                PlugInInfo piInfo = this.ValidateAssembly(assemblyFileName);
                if (piInfo != null)
                {
                    try
                    {
                        return this.LoadPlugIn(piInfo, loadOption);
                    }
                    catch (Exception exception2)
                    {
                        this.myLoadPlugInAssemblyErrors.AppendLine(Localizer.GetString(PlugInManagerStringId.ErrorLoadPlugIn, Path.GetFileName(assemblyFileName), exception2.Message));
                        if (exception2.InnerException != null)
                        {
                            this.myLoadPlugInAssemblyErrors.AppendLine();
                            this.myLoadPlugInAssemblyErrors.AppendLine(Localizer.GetString(PlugInManagerStringId.InnerException, exception2.InnerException.Message));
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Runs the plug-in's load sequence once, and an already loaded plug-in returns true at
        /// once. BeforeLoad may decline. On acceptance, the method registers access-right and
        /// system-report files, sets the main menu caption and rebuilds menu items for the load
        /// option. It then marks the plug-in loaded, refreshes the license status when supported
        /// and finally calls AfterLoad.
        /// </summary>
        internal bool LoadPlugIn(PlugInInfo piInfo, PlugInLoadOption loadOption)
        {
            if (piInfo.Loaded)
            {
                return true;
            }
            // Locking the ScriptManager type serializes loads with any other code locking the same
            // type, so the internal scripting enabled below stays tied to this one plug-in's
            // hooks.
            lock (typeof(ScriptManager))
            {
                bool flag = false;
                // Internal scripting is switched on only for a certified plug-in with one specific
                // manufacturer string; the finally block switches it off again on every path out
                // of the method.
                if ((piInfo.PlugIn.Manufacturer == "Example Software Ltd.") && piInfo.PlugIn.IsCertified())
                {
                    ScriptManager.EnableInternalScript();
                    flag = true;
                }
                try
                {
                    ModuleControl control = ModuleControl.GetOrCreate(this.myDBSetting);
                    BeforeLoadArgs args = new BeforeLoadArgs(this.myDBSetting, piInfo.Guid, Path.GetDirectoryName(piInfo.AssemblyFileName), this.myCompanyName, this.myAddress1, control.LicenseControlType, control.USBKeySerialNumber);
                    bool flag2 = false;
                    try
                    {
                        // An exception from BeforeLoad is logged and treated like a refusal: the
                        // method returns false without marking the plug-in loaded.
                        flag2 = piInfo.PlugIn.BeforeLoad(args);
                    }
                    catch (Exception exception)
                    {
                        this.myLoadPlugInAssemblyErrors.AppendLine(Localizer.GetString(PlugInManagerStringId.ErrorExecutingPlugInMethod, piInfo.Name, "BeforeLoad", exception.Message));
                        if (exception.InnerException != null)
                        {
                            this.myLoadPlugInAssemblyErrors.AppendLine();
                            this.myLoadPlugInAssemblyErrors.AppendLine(Localizer.GetString(PlugInManagerStringId.InnerException, exception.InnerException.Message));
                        }
                        return false;
                    }
                    if (flag2)
                    {
                        // File names from BeforeLoad are relative to the plug-in folder; an empty
                        // name means the plug-in has no such file.
                        if (args.AccessRightFilename.Length > 0)
                        {
                            string accessRightFilename = Path.Combine(args.PlugInFolder, args.AccessRightFilename);
                            piInfo.AccessRightFilename = accessRightFilename;
                            AccessRightMap.ImportPlugInAccessRightFile(accessRightFilename);
                            AddPlugInAccessRightFilename(accessRightFilename);
                        }
                        if (args.SystemReportFilename.Length > 0)
                        {
                            piInfo.SystemReportFilename = args.SystemReportFilename;
                            AddSystemReport(Path.Combine(args.PlugInFolder, args.SystemReportFilename));
                        }
                        if (args.MainMenuCaption.Length > 0)
                        {
                            piInfo.MenuCaption = args.MainMenuCaption;
                        }
                        Type[] types = piInfo.Assembly.GetTypes();
                        // The list is cleared first, so loading again after UnloadPlugIn does not
                        // duplicate menu entries.
                        piInfo.MenuItems.Clear();
                        if (loadOption == PlugInLoadOption.Standard)
                        {
                            FindMenuItemAttribute(types, piInfo);
                            FindMenuItemInterface(types, piInfo);
                        }
                        else
                        {
                            FindDataConsistencyMenuItemAttribute(types, piInfo);
                        }
                        // Loaded is set before the license calls and AfterLoad, so a throwing
                        // AfterLoad is only logged, the plug-in stays loaded and the method
                        // returns true.
                        piInfo.Loaded = true;
                        if (piInfo.PlugIn.SupportLicenseKey)
                        {
                            LicenseStatusArgs args2 = this.CreateLicenseStatusArgs(Path.GetDirectoryName(piInfo.AssemblyFileName), piInfo.Guid);
                            // GetLicenseStatus fills args2 and UpdateLicenseStatus then receives
                            // the same object, so the two calls must keep this order.
                            piInfo.PlugIn.GetLicenseStatus(args2);
                            piInfo.PlugIn.UpdateLicenseStatus(args2);
                        }
                        try
                        {
                            piInfo.PlugIn.AfterLoad(args);
                        }
                        catch (Exception exception2)
                        {
                            this.myLoadPlugInAssemblyErrors.AppendLine(Localizer.GetString(PlugInManagerStringId.ErrorExecutingPlugInMethod, piInfo.Name, "AfterLoad", exception2.Message));
                            if (exception2.InnerException != null)
                            {
                                this.myLoadPlugInAssemblyErrors.AppendLine();
                                this.myLoadPlugInAssemblyErrors.AppendLine(Localizer.GetString(PlugInManagerStringId.InnerException, exception2.InnerException.Message));
                            }
                        }
                        return true;
                    }
                    return false;
                }
                finally
                {
                    if (flag)
                    {
                        ScriptManager.DisableInternalScript();
                    }
                }
            }
        }

        /// <summary>
        /// After a user logs in, calls AfterLogin on every listed plug-in and takes back the menu
        /// caption and visibility the plug-in set on the arguments. Does nothing before Initialize
        /// has set myDBSetting. Exceptions from AfterLogin are not caught and end the loop.
        /// </summary>
        public void ExecuteLoadedPlugInsAfterLoginEvent()
        {
            if (this.myDBSetting != null)
            {
                ModuleControl control = ModuleControl.GetOrCreate(this.myDBSetting);
                lock (PlugInList)
                {
                    for (int i = 0; i < PlugInList.Count; i++)
                    {
                        PlugInInfo info = PlugInList[i];
                        if (info != null)
                        {
                            AfterLoginArgs args = new AfterLoginArgs(this.myDBSetting, info.Guid, Path.GetDirectoryName(info.AssemblyFileName), this.myCompanyName, this.myAddress1, control.LicenseControlType, control.USBKeySerialNumber) {
                                MainMenuCaption = info.MenuCaption,
                                Visible = info.Visible
                            };
                            info.PlugIn.AfterLogin(args);
                            if (!info.MenuCaption.Equals(args.MainMenuCaption))
                            {
                                info.MenuCaption = args.MainMenuCaption;
                            }
                            info.Visible = args.Visible;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false without raising the event for a plug-in that is not loaded, and true
        /// otherwise, even when no handler is attached.
        /// </summary>
        internal bool InstallPlugInMenu(PlugInInfo piInfo)
        {
            if (!piInfo.Loaded)
            {
                return false;
            }
            if (this.InstallMenuEvent != null)
            {
                this.InstallMenuEvent(piInfo);
            }
            return true;
        }

        /// <summary>
        /// Raises InstallMenuEvent for each loaded plug-in while holding the list lock. A handler
        /// that waits on another thread needing PlugInList would block.
        /// </summary>
        public void InstallAllPlugInMenu()
        {
            lock (PlugInList)
            {
                for (int i = 0; i < PlugInList.Count; i++)
                {
                    PlugInInfo info = PlugInList[i];
                    if (info != null)
                    {
                        this.InstallPlugInMenu(info);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the file read-only, lets other readers share it, and installs it through the
        /// stream overload.
        /// </summary>
        public static void InstallPackage(DBSetting dbSetting, string filename)
        {
            using (FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                InstallPackage(dbSetting, stream);
            }
        }

        /// <summary>
        /// Verifies a package, then inserts or updates its metadata in PlugIn and its files in
        /// PlugInFiles by GUID. File rows absent from the package are deleted, and both tables are
        /// saved in one transaction. Nothing is extracted or loaded here; the new Signature makes
        /// the next LoadPlugInByGuid extract again.
        /// </summary>
        public static void InstallPackage(DBSetting dbSetting, Stream inputStream)
        {
            DataSet set = VerifyPackage(inputStream);
            DataTable table = set.Tables["Properties"];
            DataTable table2 = set.Tables["Files"];
            DataRow row = table.Rows[0];
            Guid guid = (Guid) row["Guid"];
            DataTable table3 = dbSetting.GetDataTable("SELECT * FROM PlugIn WHERE Guid=?", false, new object[] { guid });
            DataTable table4 = dbSetting.GetDataTable("SELECT * FROM PlugInFiles WHERE Guid=?", false, new object[] { guid });
            // A composite key lets Rows.Find locate an existing file row by GUID and name.
            table4.PrimaryKey = new DataColumn[] { table4.Columns["Guid"], table4.Columns["FileName"] };
            DataRow row2 = null;
            if (table3.Rows.Count == 0)
            {
                row2 = table3.NewRow();
                row2["Guid"] = guid;
                // A new plug-in goes after the highest Seq so it loads last: with MAX(Seq) of 4
                // the new row gets 5, and when the scalar comes back null it gets 1.
                int num = 1;
                object obj2 = dbSetting.ExecuteScalar("SELECT MAX(Seq) FROM PlugIn", new object[0]);
                if (obj2 != null)
                {
                    num = CYDETOR.Data.Convert.ToInt32(obj2) + 1;
                }
                row2["Seq"] = num;
                table3.Rows.Add(row2);
            }
            else
            {
                row2 = table3.Rows[0];
            }
            row2["Name"] = row["Name"];
            row2["Version"] = row["Version"];
            row2["Description"] = row["Description"];
            row2["Manufacturer"] = row["Manufacturer"];
            row2["ManufacturerUrl"] = row["ManufacturerUrl"];
            row2["Copyright"] = row["Copyright"];
            row2["SalesPhone"] = row["SalesPhone"];
            row2["SupportPhone"] = row["SupportPhone"];
            row2["WhatsNew"] = row["WhatsNew"];
            row2["ExtractFiles"] = "T";
            row2["AssemblyFile"] = row["AssemblyFile"];
            row2["Signature"] = row["Signature"];
            row2["MinimumAccountingVersion"] = row["MinimumAccountingVersion"];
            // Packages without AllowSync or SupportLicenseKey columns store false for both.
            if (row.Table.Columns.Contains("AllowSync"))
            {
                row2["AllowSync"] = row["AllowSync"];
            }
            else
            {
                row2["AllowSync"] = CYDETOR.Data.Convert.BooleanToText(false);
            }
            if (row.Table.Columns.Contains("SupportLicenseKey"))
            {
                row2["SupportLicenseKey"] = row["SupportLicenseKey"];
            }
            else
            {
                row2["SupportLicenseKey"] = CYDETOR.Data.Convert.BooleanToText(false);
            }
            row2["InstallationScript"] = row["InstallationScript"];
            row2["ScriptLanguage"] = row["ScriptLanguage"];
            row2["CreatedTimeStamp"] = row["CreatedTimeStamp"];
            row2.EndEdit();
            foreach (DataRow row3 in table2.Rows)
            {
                // The package column is named "Filename" while the database column is "FileName".
                DataRow row4 = table4.Rows.Find(new object[] { guid, row3["Filename"].ToString() });
                if (row4 == null)
                {
                    row4 = table4.NewRow();
                    row4["Guid"] = guid;
                    row4["FileName"] = row3["Filename"];
                    table4.Rows.Add(row4);
                }
                row4["CreationTimeUtc"] = row3["CreationTimeUtc"];
                row4["LastAccessTimeUtc"] = row3["LastAccessTimeUtc"];
                row4["LastWriteTimeUtc"] = row3["LastWriteTimeUtc"];
                // The package value is read as a boolean and written back in the database's text
                // form.
                row4["ExecuteAfterExtracted"] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.ToBoolean(row3["ExecuteAfterExtracted"]));
                // Images are stored zip-compressed; UncompressData reverses this during
                // extraction.
                row4["FileImage"] = CompressData((byte[]) row3["FileImage"]);
                row4.EndEdit();
            }
            table2.PrimaryKey = new DataColumn[] { table2.Columns["Filename"] };
            // Walks backwards so that a Delete which removes a row from the collection does not
            // shift the rows still to be visited.
            for (int i = table4.Rows.Count - 1; i >= 0; i--)
            {
                DataRow row5 = table4.Rows[i];
                if (table2.Rows.Find(row5["FileName"].ToString()) == null)
                {
                    row5.Delete();
                }
            }
            using (DBSetting setting = dbSetting.StartTransaction())
            {
                setting.SimpleSaveDataTable(table3, "SELECT * FROM PlugIn");
                setting.SimpleSaveDataTable(table4, "SELECT * FROM PlugInFiles");
                setting.Commit();
            }
        }

        /// <summary>
        /// Registers a plug-in whose assembly is not packaged. ExtractFiles is "F" and Signature
        /// and InstallationScript are null, so LoadPlugInByGuid loads AssemblyFile directly from
        /// the cache folder or from its absolute path. Name, version and assemblyFile must be
        /// non-empty, or ArgumentException is thrown.
        /// </summary>
        public static void InstallPlugInLink(DBSetting dbSetting, Guid guid, string name, string version, string description, string whatsNew, string assemblyFile, string minimumDBVersion, string manufacturer, string manufacturerUrl, string copyright, string salesPhone, string supportPhone)
        {
            if (name.Length == 0)
            {
                throw new ArgumentException("name cannot empty.");
            }
            if (version.Length == 0)
            {
                throw new ArgumentException("version cannot empty.");
            }
            if (assemblyFile.Length == 0)
            {
                throw new ArgumentException("assemblyFile cannot empty.");
            }
            if (minimumDBVersion.Length > 0)
            {
                string data = DBRegistry.Create(dbSetting).GetString(new DatabaseVersion());
                // A negative comparison is treated as the database being older than required, and
                // the method throws before any schema change.
                if (StringHelper.CompareVersionString(data, minimumDBVersion) < 0)
                {
                    throw new PlugInException(Localizer.GetString(PlugInManagerStringId.RequiredDBVersionNotMatch, minimumDBVersion, data));
                }
            }
            FixPlugInTableStructure(dbSetting);
            DataTable table = dbSetting.GetDataTable("SELECT * FROM PlugIn WHERE Guid=?", false, new object[] { guid });
            DataRow row = null;
            if (table.Rows.Count == 0)
            {
                row = table.NewRow();
                row["Guid"] = guid;
                int num = 1;
                object obj2 = dbSetting.ExecuteScalar("SELECT MAX(Seq) FROM PlugIn", new object[0]);
                if (obj2 != null)
                {
                    num = CYDETOR.Data.Convert.ToInt32(obj2) + 1;
                }
                row["Seq"] = num;
                table.Rows.Add(row);
            }
            else
            {
                row = table.Rows[0];
            }
            row["Name"] = name;
            row["Version"] = version;
            // An empty description or what's-new text is stored as NULL rather than as an empty
            // string.
            if (description.Length > 0)
            {
                row["Description"] = description;
            }
            else
            {
                row["Description"] = DBNull.Value;
            }
            if (whatsNew.Length > 0)
            {
                row["WhatsNew"] = whatsNew;
            }
            else
            {
                row["WhatsNew"] = DBNull.Value;
            }
            row["ExtractFiles"] = "F";
            row["AssemblyFile"] = assemblyFile;
            row["Signature"] = DBNull.Value;
            row["InstallationScript"] = DBNull.Value;
            row["ScriptLanguage"] = "C#";
            row["Manufacturer"] = manufacturer;
            row["ManufacturerUrl"] = manufacturerUrl;
            row["Copyright"] = copyright;
            // Phone numbers are cut to 25 characters, the nvarchar(25) width the schema upgrade
            // gives these columns; a 30-character number keeps its first 25.
            if (salesPhone.Length > 0x19)
            {
                salesPhone = salesPhone.Substring(0, 0x19);
            }
            row["SalesPhone"] = salesPhone;
            if (supportPhone.Length > 0x19)
            {
                supportPhone = supportPhone.Substring(0, 0x19);
            }
            row["SupportPhone"] = supportPhone;
            row.EndEdit();
            dbSetting.SimpleSaveDataTable(table, "SELECT * FROM PlugIn");
        }

        /// <summary>
        /// Opens the file the same way as the InstallPackage file overload, but only reads package
        /// details.
        /// </summary>
        public static PlugInPackageInfo GetPlugInPackageInfo(string filename)
        {
            using (FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return GetPlugInPackageInfo(stream);
            }
        }

        /// <summary>
        /// Runs the full VerifyPackage check, so a package that fails any check throws instead of
        /// returning details; only the first Properties row is read.
        /// </summary>
        public static PlugInPackageInfo GetPlugInPackageInfo(Stream inputStream)
        {
            DataSet set = VerifyPackage(inputStream);
            DataRow row = set.Tables["Properties"].Rows[0];
            Guid guid = (Guid) row["Guid"];
            string name = row["Name"].ToString();
            string version = row["Version"].ToString();
            string manufacturer = row["Manufacturer"].ToString();
            string manufacturerUrl = row["ManufacturerUrl"].ToString();
            string copyright = row["Copyright"].ToString();
            string salesPhone = row["SalesPhone"].ToString();
            string supportPhone = row["SupportPhone"].ToString();
            string description = row["Description"].ToString();
            string whatsNew = row["WhatsNew"].ToString();
            string assemblyFile = row["AssemblyFile"].ToString();
            string minimumAccountingVersion = row["MinimumAccountingVersion"].ToString();
            string installationScript = row["InstallationScript"].ToString();
            string scriptLanguage = row["ScriptLanguage"].ToString();
            DateTime createdTimestamp = System.Convert.ToDateTime(row["CreatedTimeStamp"]);
            return new PlugInPackageInfo(guid, name, version, manufacturer, manufacturerUrl, copyright, salesPhone, supportPhone, description, whatsNew, assemblyFile, true, minimumAccountingVersion, installationScript, scriptLanguage, createdTimestamp);
        }

        /// <summary>
        /// Raises UninstallMenuEvent only when the plug-in is no longer loaded, so UnloadPlugIn
        /// must succeed first for the menu to be removed.
        /// </summary>
        internal void UninstallPlugInMenu(PlugInInfo piInfo)
        {
            if (!piInfo.Loaded && (this.UninstallMenuEvent != null))
            {
                this.UninstallMenuEvent(piInfo);
            }
        }

        /// <summary>
        /// Plug-ins that are still loaded, such as those whose BeforeUnload declined, are skipped
        /// and keep their menus.
        /// </summary>
        public void UninstallAllPlugInMenu()
        {
            lock (PlugInList)
            {
                for (int i = 0; i < PlugInList.Count; i++)
                {
                    PlugInInfo info = PlugInList[i];
                    if (info != null)
                    {
                        this.UninstallPlugInMenu(info);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the plug-in's file rows before its PlugIn row, inside one transaction. Loaded
        /// assemblies and the cache folder are left as they are.
        /// </summary>
        public static void UninstallPackage(DBSetting dbSetting, Guid guid)
        {
            using (DBSetting setting = dbSetting.StartTransaction())
            {
                setting.ExecuteNonQuery("DELETE FROM PlugInFiles WHERE Guid=?", new object[] { guid });
                setting.ExecuteNonQuery("DELETE FROM PlugIn WHERE Guid=?", new object[] { guid });
                setting.Commit();
            }
        }

        /// <summary>
        /// Runs the unload sequence for a loaded plug-in. BeforeUnload may decline, and an
        /// exception from it is logged and treated the same way. On acceptance, the access-right
        /// file and system report are unregistered, the plug-in is marked not loaded and
        /// AfterUnload is called. The assembly stays loaded in the domain and the entry stays in
        /// PlugInList.
        /// </summary>
        internal void UnloadPlugIn(PlugInInfo piInfo)
        {
            if (piInfo.Loaded)
            {
                BaseArgs args = this.CreateBaseArgs(Path.GetDirectoryName(piInfo.AssemblyFileName), piInfo.Guid);
                bool flag = false;
                try
                {
                    flag = piInfo.PlugIn.BeforeUnload(args);
                }
                catch (Exception exception)
                {
                    this.myLoadPlugInAssemblyErrors.AppendLine(Localizer.GetString(PlugInManagerStringId.ErrorExecutingPlugInMethod, piInfo.Name, "BeforeUnload", exception.Message));
                    if (exception.InnerException != null)
                    {
                        this.myLoadPlugInAssemblyErrors.AppendLine();
                        this.myLoadPlugInAssemblyErrors.AppendLine(Localizer.GetString(PlugInManagerStringId.InnerException, exception.InnerException.Message));
                    }
                    return;
                }
                if (flag)
                {
                    if (piInfo.AccessRightFilename.Length > 0)
                    {
                        AccessRightMap.RemovePlugInAccessRightFile(piInfo.AccessRightFilename);
                    }
                    RemovePlugInAccessRightFilename(piInfo.AccessRightFilename);
                    RemoveSystemReport(piInfo.SystemReportFilename);
                    piInfo.Loaded = false;
                    try
                    {
                        piInfo.PlugIn.AfterUnload(args);
                    }
                    catch (Exception exception2)
                    {
                        this.myLoadPlugInAssemblyErrors.AppendLine(Localizer.GetString(PlugInManagerStringId.ErrorExecutingPlugInMethod, piInfo.Name, "AfterUnload", exception2.Message));
                        if (exception2.InnerException != null)
                        {
                            this.myLoadPlugInAssemblyErrors.AppendLine();
                            this.myLoadPlugInAssemblyErrors.AppendLine(Localizer.GetString(PlugInManagerStringId.InnerException, exception2.InnerException.Message));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tries to unload every listed plug-in under the list lock; a refusal or error affects
        /// only that plug-in.
        /// </summary>
        public void UnloadAllPlugIn()
        {
            lock (PlugInList)
            {
                for (int i = 0; i < PlugInList.Count; i++)
                {
                    PlugInInfo info = PlugInList[i];
                    if (info != null)
                    {
                        this.UnloadPlugIn(info);
                    }
                }
            }
        }

        /// <summary>
        /// Uses a case-sensitive check, so a path is listed once no matter how many loads add it.
        /// </summary>
        private static void AddPlugInAccessRightFilename(string accessRightFilename)
        {
            lock (myPlugInAccessRightFileList)
            {
                if (myPlugInAccessRightFileList.IndexOf(accessRightFilename) < 0)
                {
                    myPlugInAccessRightFileList.Add(accessRightFilename);
                }
            }
        }

        /// <summary>
        /// Each assembly is kept once, compared by reference equality.
        /// </summary>
        private static void AddPlugInAssembly(Assembly assembly)
        {
            lock (myPlugInAssemblyList)
            {
                if (myPlugInAssemblyList.IndexOf(assembly) < 0)
                {
                    myPlugInAssemblyList.Add(assembly);
                }
            }
        }

        /// <summary>
        /// Adds a report file path once; a path already in the list is ignored.
        /// </summary>
        public static void AddSystemReport(string systemReportFilename)
        {
            lock (mySystemReportFileList)
            {
                if (mySystemReportFileList.IndexOf(systemReportFilename) < 0)
                {
                    mySystemReportFileList.Add(systemReportFilename);
                }
            }
        }

        /// <summary>
        /// Wraps the bytes as a single zip entry named "data", the layout UncompressData reads
        /// back. Finish writes the zip directory before the memory stream is copied out.
        /// </summary>
        private static byte[] CompressData(byte[] data)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (ZipOutputStream stream2 = new ZipOutputStream(stream))
                {
                    ZipEntry entry = new ZipEntry("data");
                    stream2.PutNextEntry(entry);
                    stream2.Write(data, 0, data.Length);
                    stream2.Finish();
                }
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Brings an older PlugIn table up to the columns this class reads and writes. Each
        /// statement first checks SQL Server's syscolumns, so repeated runs from Initialize and
        /// InstallPlugInLink change nothing more. Signature is widened from a 40-character varchar
        /// to 88, and LicenseKey from 39 to max.
        /// </summary>
        public static void FixPlugInTableStructure(DBSetting dbSetting)
        {
            string command = "if not exists (SELECT * FROM dbo.syscolumns WHERE id = object_id('PlugIn') AND name = 'Signature') ALTER TABLE [dbo].[PlugIn] ADD [Signature] [varchar] (88) NULL";
            dbSetting.ExecuteNonQuery(command, new object[0]);
            command = "if exists (SELECT * FROM dbo.syscolumns WHERE id = object_id('PlugIn') AND name = 'Signature' and prec = 40) ALTER TABLE [dbo].[PlugIn] ALTER COLUMN [Signature] [varchar] (88) NULL";
            dbSetting.ExecuteNonQuery(command, new object[0]);
            command = "if not exists (SELECT * FROM dbo.syscolumns WHERE id = object_id('PlugIn') AND name = 'MinimumAccountingVersion') ALTER TABLE [dbo].[PlugIn] ADD [MinimumAccountingVersion] [varchar] (20) NULL";
            dbSetting.ExecuteNonQuery(command, new object[0]);
            command = "if not exists (SELECT * FROM dbo.syscolumns WHERE id = object_id('PlugIn') AND name = 'ScriptLanguage') ALTER TABLE [dbo].[PlugIn] ADD [ScriptLanguage] [char] (2) NULL";
            dbSetting.ExecuteNonQuery(command, new object[0]);
            command = "if not exists (SELECT * FROM dbo.syscolumns WHERE id = object_id('PlugIn') AND name = 'InstallationScript') ALTER TABLE [dbo].[PlugIn] ADD [InstallationScript] [nvarchar] (max) NULL";
            dbSetting.ExecuteNonQuery(command, new object[0]);
            command = "if not exists (SELECT * FROM dbo.syscolumns WHERE id = object_id('PlugIn') AND name = 'CreatedTimeStamp') ALTER TABLE [dbo].[PlugIn] ADD [CreatedTimeStamp] [datetime] NULL";
            dbSetting.ExecuteNonQuery(command, new object[0]);
            command = "if not exists (SELECT * FROM dbo.syscolumns WHERE id = object_id('PlugIn') AND name = 'Manufacturer') ALTER TABLE [dbo].[PlugIn] ADD [Manufacturer] [nvarchar] (max) NULL";
            dbSetting.ExecuteNonQuery(command, new object[0]);
            command = "if not exists (SELECT * FROM dbo.syscolumns WHERE id = object_id('PlugIn') AND name = 'ManufacturerUrl') ALTER TABLE [dbo].[PlugIn] ADD [ManufacturerUrl] [nvarchar] (max) NULL";
            dbSetting.ExecuteNonQuery(command, new object[0]);
            command = "if not exists (SELECT * FROM dbo.syscolumns WHERE id = object_id('PlugIn') AND name = 'Copyright') ALTER TABLE [dbo].[PlugIn] ADD [Copyright] [nvarchar] (max) NULL";
            dbSetting.ExecuteNonQuery(command, new object[0]);
            command = "if not exists (SELECT * FROM dbo.syscolumns WHERE id = object_id('PlugIn') AND name = 'SalesPhone') ALTER TABLE [dbo].[PlugIn] ADD [SalesPhone] [nvarchar] (25) NULL";
            dbSetting.ExecuteNonQuery(command, new object[0]);
            command = "if not exists (SELECT * FROM dbo.syscolumns WHERE id = object_id('PlugIn') AND name = 'SupportPhone') ALTER TABLE [dbo].[PlugIn] ADD [SupportPhone] [nvarchar] (25) NULL";
            dbSetting.ExecuteNonQuery(command, new object[0]);
            command = "if not exists (SELECT * FROM dbo.syscolumns WHERE id = object_id('PlugIn') AND name = 'AllowSync') ALTER TABLE [dbo].[PlugIn] ADD [AllowSync] [d_Boolean] NULL";
            dbSetting.ExecuteNonQuery(command, new object[0]);
            // Runs every time, but only touches rows whose AllowSync is still NULL, such as rows
            // that existed when the column was just added.
            command = "update [PlugIn] set [AllowSync]='F' where [AllowSync] IS NULL";
            dbSetting.ExecuteNonQuery(command, new object[0]);
            command = "if not exists (SELECT * FROM dbo.syscolumns WHERE id = object_id('PlugIn') AND name = 'SupportLicenseKey') ALTER TABLE [dbo].[PlugIn] ADD [SupportLicenseKey] [d_Boolean] NULL";
            dbSetting.ExecuteNonQuery(command, new object[0]);
            command = "if not exists (SELECT * FROM dbo.syscolumns WHERE id = object_id('PlugIn') AND name = 'LicenseKey') ALTER TABLE [dbo].[PlugIn] ADD [LicenseKey] [varchar] (max) NULL";
            dbSetting.ExecuteNonQuery(command, new object[0]);
            command = "if exists (SELECT * FROM dbo.syscolumns WHERE id = object_id('PlugIn') AND name = 'LicenseKey' and prec = 39) ALTER TABLE [dbo].[PlugIn] ALTER COLUMN [LicenseKey] [varchar] (max) NULL";
            dbSetting.ExecuteNonQuery(command, new object[0]);
        }

        /// <summary>
        /// Resolves fileName inside folder and throws PlugInException when the result leaves it.
        /// With folder "C:\cache\abc" the base becomes "C:\cache\abc\". Then "lib\x.dll" gives
        /// "C:\cache\abc\lib\x.dll" and passes, while "..\x.dll" gives "C:\cache\x.dll" and throws.
        /// The appended separator stops a sibling such as "C:\cache\abcd" from matching by prefix,
        /// and case is ignored as Windows paths are.
        /// </summary>
        private static string GetPathInFolder(string folder, string fileName)
        {
            string baseFolder = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(baseFolder, fileName));
            if (!fullPath.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
            {
                throw new PlugInException("Invalid file name in plug-in package.");
            }
            return fullPath;
        }

        /// <summary>
        /// Returns the characters before the first '\0', or the whole string when there is none. It
        /// reads the product code out of the space-filled MSI buffer: "{ABC}\0   " becomes "{ABC}".
        /// </summary>
        private static string GetNullTerminatedString(string s)
        {
            StringBuilder builder = new StringBuilder(s.Length);
            foreach (char ch in s)
            {
                if (ch == '\0')
                {
                    break;
                }
                builder.Append(ch);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Accumulated error text since the last clear or Initialize.
        /// </summary>
        public string LoadPlugInAssemblyErrors
        {
            get
            {
                return this.myLoadPlugInAssemblyErrors.ToString();
            }
        }

        public static PlugInManager DefaultPlugInManager
        {
            get
            {
                return myDefaultPlugInManager;
            }
        }

        /// <summary>
        /// Returns the live static list itself, not a copy; this class locks it for every change.
        /// </summary>
        public static List<string> AccessRightFileList
        {
            get
            {
                return myPlugInAccessRightFileList;
            }
        }

        /// <summary>
        /// Returns the live static list itself; this class locks it for every change.
        /// </summary>
        public static List<string> SystemReportFileList
        {
            get
            {
                return mySystemReportFileList;
            }
        }

        /// <summary>
        /// Live static list shared by every instance; each walk over it in this class holds its
        /// lock.
        /// </summary>
        public static List<PlugInInfo> PlugInList
        {
            get
            {
                return myPlugInList;
            }
        }

        /// <summary>
        /// Empties the report list, whichever plug-ins or callers added the entries.
        /// </summary>
        public static void RemoveAllSystemReport()
        {
            lock (mySystemReportFileList)
            {
                mySystemReportFileList.Clear();
            }
        }

        private static void RemovePlugInAccessRightFilename(string accessRightFilename)
        {
            lock (myPlugInAccessRightFileList)
            {
                if (myPlugInAccessRightFileList.IndexOf(accessRightFilename) >= 0)
                {
                    myPlugInAccessRightFileList.Remove(accessRightFilename);
                }
            }
        }

        public static void RemoveSystemReport(string systemReportFilename)
        {
            lock (mySystemReportFileList)
            {
                if (mySystemReportFileList.IndexOf(systemReportFilename) >= 0)
                {
                    mySystemReportFileList.Remove(systemReportFilename);
                }
            }
        }

        /// <summary>
        /// Reverses CompressData. It reads only the first zip entry, in chunks of 0x5000 = 20480
        /// bytes, and returns an empty array when the data holds no entry.
        /// </summary>
        private byte[] UncompressData(byte[] data)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (MemoryStream stream2 = new MemoryStream(data))
                {
                    using (ZipInputStream stream3 = new ZipInputStream(stream2))
                    {
                        if (stream3.GetNextEntry() != null)
                        {
                            int count;
                            byte[] buffer = new byte[0x5000];
                            while ((count = stream3.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                stream.Write(buffer, 0, count);
                            }
                        }
                    }
                    return stream.ToArray();
                }
            }
        }

        /// <summary>
        /// Loads the assembly from its path and instantiates the first type assignable to IPlugIn,
        /// in GetTypes order, through its parameterless constructor. It records that type's GUID,
        /// name and version in a new PlugInInfo, appends it to PlugInList and registers the
        /// assembly for resolution. Returns null with a logged message when loading or
        /// instantiation throws, and null with no message when no type qualifies.
        /// </summary>
        private PlugInInfo ValidateAssembly(string assemblyFileName)
        {
            try
            {
                Assembly assembly = Assembly.LoadFrom(assemblyFileName);
                foreach (Type type in assembly.GetTypes())
                {
                    if (typeof(IPlugIn).IsAssignableFrom(type))
                    {
                        IPlugIn plugIn = (IPlugIn) Activator.CreateInstance(type);
                        PlugInInfo item = new PlugInInfo();
                        item.myAssemblyFileName = assemblyFileName;
                        item.myAssembly = assembly;
                        item.myGuid = plugIn.Guid;
                        item.myName = plugIn.Name;
                        item.myVersion = plugIn.Version;
                        item.myPlugIn = plugIn;
                        lock (PlugInList)
                        {
                            PlugInList.Add(item);
                        }
                        AddPlugInAssembly(assembly);
                        return item;
                    }
                }
            }
            catch (Exception exception)
            {
                // For type-load failures the loader exceptions carry the specific messages, so
                // they are joined one per line instead of using the outer message.
                if (exception is ReflectionTypeLoadException)
                {
                    Exception[] loaderExceptions = (exception as ReflectionTypeLoadException).LoaderExceptions;
                    StringBuilder builder = new StringBuilder();
                    foreach (Exception exception2 in loaderExceptions)
                    {
                        builder.AppendLine(exception2.Message);
                    }
                    this.myLoadPlugInAssemblyErrors.AppendLine(Localizer.GetString(PlugInManagerStringId.ErrorLoadPlugIn, Path.GetFileName(assemblyFileName), builder.ToString()));
                }
                else
                {
                    this.myLoadPlugInAssemblyErrors.AppendLine(Localizer.GetString(PlugInManagerStringId.ErrorLoadPlugIn, Path.GetFileName(assemblyFileName), exception.Message));
                    if (exception.InnerException != null)
                    {
                        this.myLoadPlugInAssemblyErrors.AppendLine();
                        this.myLoadPlugInAssemblyErrors.AppendLine(Localizer.GetString(PlugInManagerStringId.InnerException, exception.InnerException.Message));
                    }
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Reads a package stream: a zip whose first entry must be named "data" and hold a DataSet
        /// in XML. That DataSet needs a Properties table with at least one row and a Files table.
        /// The package version must be 1.1 or later, and the RSA signature in the Signature column
        /// must verify over the signed bytes built below. Each of these checks throws
        /// PlugInException when it fails, and only the first zip entry is read.
        /// </summary>
        private static DataSet VerifyPackage(Stream inputStream)
        {
            DataSet set = new DataSet();
            using (MemoryStream stream = new MemoryStream())
            {
                using (ZipInputStream stream2 = new ZipInputStream(inputStream))
                {
                    ZipEntry entry = stream2.GetNextEntry();
                    if (entry != null)
                    {
                        if (entry.Name != "data")
                        {
                            throw new PlugInException("Invalid zip entry name.");
                        }
                        int count;
                        byte[] buffer = new byte[0x5000];
                        while ((count = stream2.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            stream.Write(buffer, 0, count);
                        }
                    }
                    stream.Position = 0L;
                    // With DTD processing prohibited and no resolver set, the XML cannot pull in
                    // external entities or documents.
                    XmlReaderSettings settings = new XmlReaderSettings();
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;
                    using (XmlReader reader = XmlReader.Create(stream, settings))
                    {
                        set.ReadXml(reader);
                    }
                }
            }
            if (!set.Tables.Contains("Properties"))
            {
                throw new PlugInException("No Properties table.");
            }
            if (!set.Tables.Contains("Files"))
            {
                throw new PlugInException("No Files table.");
            }
            DataTable table = set.Tables["Properties"];
            DataTable table2 = set.Tables["Files"];
            if (table.Rows.Count == 0)
            {
                throw new PlugInException("No row at Properties table.");
            }
            DataRow row = table.Rows[0];
            // A version below "1.1", such as "1.0", is rejected, and the message names both
            // versions.
            if (StringHelper.CompareVersionString(row["PackageFileVersion"].ToString(), "1.1") < 0)
            {
                throw new PlugInException(string.Format("Package File Version {0} is lower than the expected version {1}.", row["PackageFileVersion"].ToString(), "1.1"));
            }
            // The Signature column holds the signature as Base64; a value that is not Base64
            // throws FormatException here.
            byte[] buffer2 = System.Convert.FromBase64String(row["Signature"].ToString());
            using (MemoryStream stream3 = new MemoryStream())
            {
                byte[] bytes = Encoding.UTF8.GetBytes(row["Guid"].ToString());
                stream3.Write(bytes, 0, bytes.Length);
                bytes = Encoding.UTF8.GetBytes(row["Name"].ToString());
                stream3.Write(bytes, 0, bytes.Length);
                bytes = Encoding.UTF8.GetBytes(row["Version"].ToString());
                stream3.Write(bytes, 0, bytes.Length);
                bytes = Encoding.UTF8.GetBytes(row["Manufacturer"].ToString());
                stream3.Write(bytes, 0, bytes.Length);
                bytes = Encoding.UTF8.GetBytes(row["ManufacturerUrl"].ToString());
                stream3.Write(bytes, 0, bytes.Length);
                bytes = Encoding.UTF8.GetBytes(row["Copyright"].ToString());
                stream3.Write(bytes, 0, bytes.Length);
                bytes = Encoding.UTF8.GetBytes(row["SalesPhone"].ToString());
                stream3.Write(bytes, 0, bytes.Length);
                bytes = Encoding.UTF8.GetBytes(row["SupportPhone"].ToString());
                stream3.Write(bytes, 0, bytes.Length);
                bytes = Encoding.UTF8.GetBytes(row["Description"].ToString());
                stream3.Write(bytes, 0, bytes.Length);
                bytes = Encoding.UTF8.GetBytes(row["WhatsNew"].ToString());
                stream3.Write(bytes, 0, bytes.Length);
                bytes = Encoding.UTF8.GetBytes(row["AssemblyFile"].ToString());
                stream3.Write(bytes, 0, bytes.Length);
                bytes = Encoding.UTF8.GetBytes(row["MinimumAccountingVersion"].ToString());
                stream3.Write(bytes, 0, bytes.Length);
                bytes = Encoding.UTF8.GetBytes(row["ScriptLanguage"].ToString());
                stream3.Write(bytes, 0, bytes.Length);
                bytes = Encoding.UTF8.GetBytes(row["InstallationScript"].ToString());
                stream3.Write(bytes, 0, bytes.Length);
                // The creation time is converted to UTC, and its Ticks are appended as the 8 bytes
                // BitConverter produces.
                DateTime time = System.Convert.ToDateTime(row["CreatedTimeStamp"]);
                time = time.ToUniversalTime();
                bytes = BitConverter.GetBytes(time.Ticks);
                stream3.Write(bytes, 0, bytes.Length);
                // DeveloperId is part of the signed bytes but is not copied into the database by
                // InstallPackage.
                bytes = Encoding.UTF8.GetBytes(row["DeveloperId"].ToString());
                stream3.Write(bytes, 0, bytes.Length);
                // Last come the raw, uncompressed images of every file in Files row order, so file
                // contents are covered by the signature too.
                foreach (DataRow row2 in table2.Rows)
                {
                    byte[] array = (byte[]) row2["FileImage"];
                    stream3.Write(array, 0, array.Length);
                }
                byte[] data = stream3.ToArray();
                stream3.Position = 0L;
                byte[] buffer4 = new byte[32];
                byte[] rgbIV = new byte[16];
                byte[] buffer6 = new byte[0];
                int cb = 0;
                byte[] buffer7 = new byte[0x400];
                using (MemoryStream stream4 = new MemoryStream(buffer6, 0, buffer6.Length))
                {
                    using (Rijndael rijndael = Rijndael.Create())
                    {
                        using (CryptoStream stream5 = new CryptoStream(stream4, rijndael.CreateDecryptor(buffer4, rgbIV), CryptoStreamMode.Read))
                        {
                            cb = stream5.Read(buffer7, 0, buffer7.Length);
                        }
                    }
                }
                // The verification key is read as XML text from the first cb bytes produced by the
                // decrypting stream.
                RSACryptoServiceProvider provider = new RSACryptoServiceProvider(0x200);
                provider.FromXmlString(Encoding.ASCII.GetString(buffer7, 0, cb));
                // VerifyData hashes the signed bytes with SHA-1 and checks the result against the
                // decoded signature; on a mismatch it throws, and the DataSet is never returned.
                if (!provider.VerifyData(data, "SHA1", buffer2))
                {
                    throw new PlugInException("Signature error.");
                }
            }
            return set;
        }
    }
}
