/*
 * Opens each application window on its own STA thread with its own message loop, and keeps one
 * process-wide list of those windows for the Window menu, the window limit and closing all
 * windows. A caller builds a ThreadForm from a factory delegate or from a type name with
 * constructor arguments, then calls Show on its own thread. Show either activates a live
 * single-instance window, restarts a cached window through its start method, or starts a thread.
 * That thread runs ThreadFormStart, which installs message filters, exception handling and
 * cultures, then CreateAndRunThreadForm, which builds, registers and runs the form. The static
 * settings (window limit, taskbar, caching, languages) are loaded lazily by LoadSetting, written
 * back by SaveSetting, and ApplySkin sets the DevExpress look and feel. The shared form list is
 * only touched under its SyncRoot lock, and disposed entries are pruned whenever it is read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using System.IO;
using System.Runtime.Serialization;
using DevExpress.Skins;
using DevExpress.LookAndFeel;

namespace CYDETOR.Application
{
    /// <summary>
    /// Each instance describes one form to launch, either from a factory delegate or from a type
    /// name with arguments; the static members are shared by every form thread in the process.
    /// </summary>
    public class ThreadForm
    {
        /// <summary>
        /// Factory used by the delegate constructor; it is called on the new form thread, so the
        /// form it returns is created by, and owned by, that thread.
        /// </summary>
        public delegate Form CreateForm();

        /// <summary>
        /// When set, it takes priority over the type name in CreateAndRunThreadForm, and Show then
        /// always launches a new window without the single-instance check or the cache.
        /// </summary>
        private CreateForm myFunc;

        /// <summary>
        /// Resolved with Type.GetType, so it must be a name that method can find, such as an
        /// assembly-qualified name for a type outside this assembly.
        /// </summary>
        private string myTypeName;

        /// <summary>
        /// Passed either to the form constructor or to a cached form's start method; it is set to
        /// null once the new form is registered, so the arguments are not held while the form runs.
        /// </summary>
        private object[] myParams;

        /// <summary>
        /// Constructor signature to look up; null means CreateAndRunThreadForm takes it from the
        /// runtime types of myParams.
        /// </summary>
        private Type[] myTypes;

        public delegate void InitForm(Form form);
        /// <summary>
        /// Called from the form's Load handler on the form's own thread, before the Window menu is
        /// added; only the four-argument constructor sets it.
        /// </summary>
        private InitForm myInitFormFunc;
        private static InitForm myDefaultInitFormFunc = null;
        public static InitForm DefaultInitFormFunc
        {
            get
            {
                return myDefaultInitFormFunc;
            }
            set
            {
                myDefaultInitFormFunc = value;
            }
        }

        /// <summary>
        /// Every form registered by AddForm, in the order added, across all form threads; it is
        /// only read or changed under its SyncRoot lock, and null or disposed entries are removed
        /// lazily by the readers.
        /// </summary>
        private static System.Collections.ArrayList myFormList = new System.Collections.ArrayList();
        /// <summary>
        /// True only while DoActivateForm is showing and activating a form, exposed through
        /// InFormSwitching.
        /// </summary>
        private static bool myInFormSwitching = false;

        /// <summary>
        /// -1 marks the settings as not yet loaded; the DefaultMaximumWindows, ShowInTaskBar and
        /// CacheData getters call LoadSetting while it stays negative.
        /// </summary>
        private static int myDefaultMaximumWindows = -1;
        private static bool myShowInTaskBar = false;
        private static bool myCacheData = false;
        /// <summary>
        /// Null until LoadCurrentUserDeviceSetting runs; the language getters and setters use null
        /// as the trigger to call LoadSetting.
        /// </summary>
        private static CurrentUserDeviceSetting myCurrentUserDeviceSetting = null;
        /// <summary>
        /// Set by the static constructor when a marker file exists in the startup folder.
        /// </summary>
        private static bool myCheckInternalErrorLogServer = false;
        /// <summary>
        /// Cultures of the thread that first touches this class, used whenever a language is empty
        /// or not one of the mapped language IDs.
        /// </summary>
        private static System.Globalization.CultureInfo myDefaultCulture = System.Globalization.CultureInfo.CurrentCulture;
        private static System.Globalization.CultureInfo myDefaultUICulture = System.Globalization.CultureInfo.CurrentUICulture;
        private static object mySyncObject = new object();

        /// <summary>
        /// Raised on the calling thread by Initialize and again at the start of every form thread,
        /// so subscribers can set up per-thread static state before a form is built.
        /// </summary>
        public static event MethodInvoker InitThreadStatic;

        /// <summary>
        /// Any DevExpress skin name, or the exact text "Windows Theme", which ApplySkin treats as
        /// the flat style with the Windows XP theme.
        /// </summary>
        private static string mySkinName = "iMaginary";
        public static string SkinName
        {
            get
            {
                return mySkinName;
            }
            set
            {
                mySkinName = value;
            }
        }

        /// <summary>
        /// Read by SetDefaultBarAndDockingControllerAppearances to choose between 12 point and 8
        /// point bar fonts.
        /// </summary>
        private static bool myUseLargeMenuFontSize = false;
        public static bool UseLargeMenuFontSize
        {
            get
            {
                return myUseLargeMenuFontSize;
            }
            set
            {
                myUseLargeMenuFontSize = value;
            }
        }

        public static void ApplySkin()
        {
            // Each call creates a new DefaultLookAndFeel component and adjusts its LookAndFeel;
            // every property is written only when it differs from its current value.
            DevExpress.LookAndFeel.DefaultLookAndFeel lookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel();
            // Compared exactly, so any other text, including a differently cased "windows theme",
            // is taken as a skin name.
            if (ThreadForm.mySkinName == "Windows Theme")
            {
                if (lookAndFeel.LookAndFeel.Style != DevExpress.LookAndFeel.LookAndFeelStyle.Flat)
                    lookAndFeel.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
                if (lookAndFeel.LookAndFeel.UseWindowsXPTheme != true)
                    lookAndFeel.LookAndFeel.UseWindowsXPTheme = true;
            }
            else
            {
                if (lookAndFeel.LookAndFeel.SkinName != ThreadForm.mySkinName)
                {
                    // Bonus skins are registered and form skinning is enabled only on the path
                    // that changes the skin name, and before the name is assigned, so a bonus skin
                    // name can be found.
                    DevExpress.UserSkins.BonusSkins.Register();
                    DevExpress.Skins.SkinManager.SetDPIAware();
                    DevExpress.Skins.SkinManager.EnableFormSkins();

                    lookAndFeel.LookAndFeel.SkinName = ThreadForm.mySkinName;
                }
                if (lookAndFeel.LookAndFeel.Style != DevExpress.LookAndFeel.LookAndFeelStyle.Skin)
                    lookAndFeel.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
                if (lookAndFeel.LookAndFeel.UseWindowsXPTheme != false)
                    lookAndFeel.LookAndFeel.UseWindowsXPTheme = false;
            }
        }

        static ThreadForm()
        {
            try
            {
                // The existence of this startup file is the whole flag; an exception while
                // checking leaves it false.
                if (File.Exists(PathHelper.GetStartupFile("CheckInternalErrorLogServer")))
                    myCheckInternalErrorLogServer = true;
            }
            catch
            { }
        }

        public static void Initialize()
        {
            // The order matters: settings and cultures first, then the per-thread hooks, then the
            // skin, all on the calling thread.
            LoadSetting();

            if (InitThreadStatic != null)
                InitThreadStatic();

            ApplySkin();
        }

        public ThreadForm(CreateForm func)
        {
            // Only the factory is stored; the type-name fields stay null, so LaunchNewThreadForm
            // skips its cache lookup for this instance.
            this.myFunc = func;
        }

        /// <summary>
        /// The parameters may also be given one by one (the A/R and A/P command forms pass the
        /// action, the entity and the setting); the constructor is found from their runtime types.
        /// </summary>
        public ThreadForm(string typeName, params object[] parameters)
        {
            this.myTypeName = typeName;
            this.myTypes = null;
            this.myParams = parameters;
            this.myInitFormFunc = null;
        }

        public ThreadForm(string typeName, Type[] types, object[] parameters)
        {
            // Explicit types select the constructor directly, so the parameters need not be
            // non-null as they must be when the types are inferred.
            this.myTypeName = typeName;
            this.myTypes = types;
            this.myParams = parameters;
            this.myInitFormFunc = null;
        }

        public ThreadForm(string typeName, Type[] types, object[] parameters, InitForm func)
        {
            this.myTypeName = typeName;
            this.myTypes = types;
            this.myParams = parameters;
            // func runs in the form's Load handler on the form thread, for single-instance forms
            // as well as for the others.
            this.myInitFormFunc = func;
        }

        public static Form FindForm(Type t)
        {
            lock (myFormList.SyncRoot)
            {
                // Scans newest first, prunes null and disposed entries on the way, and returns the
                // most recently added live form whose type equals t exactly; an instance of a
                // subclass of t does not match.
                for (int i = myFormList.Count - 1; i >= 0; i--)
                {
                    Form aForm = (Form)myFormList[i];
                    if (aForm != null)
                    {
                        if (aForm.IsDisposed)
                        {
                            myFormList.RemoveAt(i);
                            continue;
                        }
                        if (aForm.GetType() == t)
                            return aForm;
                    }
                    else
                        myFormList.RemoveAt(i);
                }
            }
            return null;
        }

        private static void RemoveDisposedForms()
        {
            lock (myFormList.SyncRoot)
            {
                // Walks backwards so that RemoveAt does not shift the indexes still to be visited.
                for (int i = myFormList.Count - 1; i >= 0; i--)
                {
                    Form aForm = (Form)myFormList[i];
                    if (aForm == null || aForm.IsDisposed)
                        myFormList.RemoveAt(i);
                }
            }
        }

        public static string[] FormList
        {
            get
            {
                // Pruning runs first under its own lock; AddForm never adds null, so every entry
                // cast below is a form. Hidden forms are left out, giving the visible captions in
                // insertion order, which is what the Window menu lists.
                RemoveDisposedForms();
                lock (myFormList.SyncRoot)
                {
                    List<string> aList = new List<string>(myFormList.Count);
                    for (int i = 0; i < myFormList.Count; i++)
                    {
                        Form aForm = (Form)myFormList[i];
                        if (aForm.Visible)
                            aList.Add(aForm.Text);
                    }
                    return aList.ToArray();
                }
            }
        }

        public static int FormCount
        {
            get
            {
                // Counts visible forms only, the same filter as FormList, so the count matches the
                // Window menu length at that moment; LaunchNewThreadForm and CloseLastFormWhenX
                // compare it with the window limit.
                RemoveDisposedForms();
                lock (myFormList.SyncRoot)
                {
                    int count = 0;
                    for (int i = 0; i < myFormList.Count; i++)
                    {
                        if (((Form)myFormList[i]).Visible)
                            count ++;
                    }
                    return count;
                }
            }
        }

        public static bool InFormSwitching
        {
            get
            {
                return myInFormSwitching;
            }
        }

        /// <summary>
        /// Activate a Form by index. This is mainly used in
        /// the Windows menu when we bring a Form to front.
        /// </summary>
        public static void ActivateFormByIndex(int index)
        {
            lock (myFormList.SyncRoot)
            {
                // Rebuilds the visible list with the same filter and order as FormList, so index
                // is the position of the caption the user clicked. Example: with A visible, B
                // hidden and C visible, index 1 picks C.
                List<Form> aList = new List<Form>();
                for (int i = 0; i < myFormList.Count; i++)
                {
                    Form aForm = (Form)myFormList[i];
                    if (aForm.Visible)
                        aList.Add(aForm);
                }
                // An index at or past the end of the visible list does nothing, as does a form
                // already disposed.
                if (index < aList.Count)
                {
                    Form aForm = aList[index];
                    if (!aForm.IsDisposed)
                    {
                        DoActivateForm(aForm);
                    }
                }
            }
        }

        private static void DoActivateForm(Form frm)
        {
            // The flag is set around the call; Invoke runs ShowAndActivateForm on the thread that
            // owns the form and waits for it to finish before the flag is cleared.
            myInFormSwitching = true;
            if (frm.InvokeRequired)
                frm.Invoke(new FormMethodInvoker(ShowAndActivateForm), new object[] { frm });
            else
                ShowAndActivateForm(frm);
            myInFormSwitching = false;
        }

        private delegate void FormMethodInvoker(Form frm);

        private static void ShowAndActivateForm(Form frm)
        {
            if (frm.WindowState == FormWindowState.Minimized)
                frm.WindowState = FormWindowState.Normal;
            frm.Show();
            frm.Activate();
        }

        public static void AddForm(Form frm)
        {
            // Null is ignored; duplicates are not checked, so adding the same form twice lists it
            // twice in FormList and counts it twice in FormCount.
            if (frm != null)
            {
                lock (myFormList.SyncRoot)
                {
                    myFormList.Add(frm);
                }
            }
        }
        public static void LoadSetting()
        {
            // GetCurrentOEM serves only as a gate here: if it throws, nothing is loaded, the
            // window limit keeps its current value, which is -1 before the first successful load,
            // and the device setting is left as it was.
            bool loadSettingSuccess = false;
            try
            {
                OEM aOEM = OEM.GetCurrentOEM();
                loadSettingSuccess = true;
            }
            catch
            { }
            if (loadSettingSuccess == false)
                return;

            FormManagerSetting aSetting = null;
            try
            {
                // A missing or unreadable file leaves aSetting null, and so does a stored object
                // of another type, because the failing cast is inside the try.
                aSetting = (FormManagerSetting)PathHelper.LoadUserSetting("FormManager.setting");
            }
            catch
            { }

            // Defaults are written back so that the next run finds a file; this save is outside
            // the try, so a failure to write reaches the caller.
            if (aSetting == null)
            {
                aSetting = new FormManagerSetting();
                PathHelper.SaveUserSetting(aSetting, "FormManager.setting");
            }
            myDefaultMaximumWindows = aSetting.MaximumWindows;
            myShowInTaskBar = aSetting.ShowInTaskBar;
            myCacheData = aSetting.CacheData;

            // Load the UI language and the Language setting
            LoadCurrentUserDeviceSetting();
            // LoadCurrentUserDeviceSetting assigns a new object before its try, so the setting is
            // non-null here even when reading failed; the cultures are applied to the calling
            // thread only, and form threads apply them again in ThreadFormStart.
            SetCultureInfo(myCurrentUserDeviceSetting.Language);
            SetUICultureInfo(myCurrentUserDeviceSetting.UILanguage);
        }

        public static void SaveSetting()
        {
            // Writes the in-memory values, so changes made through the static setters are
            // persisted; write errors are swallowed.
            FormManagerSetting aSetting = new FormManagerSetting();
            aSetting.MaximumWindows = myDefaultMaximumWindows;
            aSetting.ShowInTaskBar = myShowInTaskBar;
            aSetting.CacheData = myCacheData;
            try
            {
                PathHelper.SaveUserSetting(aSetting, "FormManager.setting");
            }
            catch
            { }

            // Save the UI language and the Language setting
            SaveCurrentUserDeviceSetting();
        }

        private static void LoadCurrentUserDeviceSetting()
        {
            // Created before the try, so any failure below leaves a default object rather than
            // null.
            myCurrentUserDeviceSetting = new CurrentUserDeviceSetting();
            try
            {
                // If this is a new user, we load "DefaultLanguage" from the startup folder, otherwise
                // we load from user setting folder
                if (!File.Exists (GetCurrentUserDeviceSettingFilename()))
                {
                    // new user
                    string aDefaultLanguageFilename = PathHelper.GetStartupFile("DefaultLanguage");
                    if (File.Exists(aDefaultLanguageFilename))
                    {
                        // Copy DefaultLanguage to user setting folder
                        string[] aLines = System.IO.File.ReadAllLines(aDefaultLanguageFilename);
                        // Only the first line is used, and it sets both languages;
                        // myCurrentUserDeviceSetting is already assigned, so the UILanguage and
                        // Language setters do not re-enter LoadSetting, and they also apply the
                        // cultures to the current thread. An empty file leaves the defaults.
                        if (aLines.Length != 0)
                        {
                            UILanguage = aLines[0];
                            Language = aLines[0];
                        }
                    }
                    // The new user's file is written even when no DefaultLanguage file exists, so
                    // the next load takes the branch that reads the user's own file.
                    SaveCurrentUserDeviceSetting();
                }
                else
                {
                    myCurrentUserDeviceSetting.LoadSetting(GetCurrentUserDeviceSettingFilename());
                }
            }
            catch
            { }
        }

        public static void SaveCurrentUserDeviceSetting()
        {
            try
            {
                // Any failure here, including a setting that was never loaded, is swallowed and
                // nothing is written.
                myCurrentUserDeviceSetting.SaveSetting(GetCurrentUserDeviceSettingFilename());
            }
            catch
            { }
        }

        private static string GetCurrentUserDeviceSettingFilename()
        {
            // Fixed file name under the per-user setting folder; whether it exists decides if
            // LoadCurrentUserDeviceSetting treats the user as new.
            return Path.Combine(PathHelper.UserSettingDataPath, "CurrentUserDeviceSetting2.setting");
        }

        public static int DefaultMaximumWindows
        {
            get
            {
                // Negative means not loaded; if LoadSetting's gate fails, the value stays -1 and
                // that is what is returned.
                if (myDefaultMaximumWindows < 0)
                    LoadSetting();
                return myDefaultMaximumWindows;
            }
            set
            {
                myDefaultMaximumWindows = value;
            }
        }

        internal static bool CheckInternalErrorLogServer
        {
            get
            {
                return myCheckInternalErrorLogServer;
            }
        }

        public static bool ShowInTaskBar
        {
            get
            {
                // Uses the window limit as the loaded marker, so this setting and CacheData are
                // loaded together with it.
                if (myDefaultMaximumWindows < 0)
                    LoadSetting();
                return myShowInTaskBar;
            }
            set
            {
                myShowInTaskBar = value;
            }
        }

        public static bool CacheData
        {
            get
            {
                if (myDefaultMaximumWindows < 0)
                    LoadSetting();
                return myCacheData;
            }
            set
            {
                myCacheData = value;
            }
        }

        public static System.Globalization.CultureInfo DefaultCulture
        {
            get
            {
                return myDefaultCulture;
            }
        }

        public static string Language
        {
            get
            {
                // Loads on first use; the setter below does the same before storing the value.
                if (myCurrentUserDeviceSetting == null)
                    LoadSetting();
                return myCurrentUserDeviceSetting.Language;
            }
            set
            {
                if (myCurrentUserDeviceSetting == null)
                    LoadSetting();
                myCurrentUserDeviceSetting.Language = value;

                // The culture changes only on the calling thread; form threads started later pick
                // up the new value in ThreadFormStart, and nothing here updates threads already
                // running.
                SetCultureInfo(value);
            }
        }

        public static string UILanguage
        {
            get
            {
                if (myCurrentUserDeviceSetting == null)
                    LoadSetting();
                return myCurrentUserDeviceSetting.UILanguage;
            }
            set
            {
                if (myCurrentUserDeviceSetting == null)
                    LoadSetting();
                myCurrentUserDeviceSetting.UILanguage = value;

                // As with Language, only the calling thread's UI culture changes, and later form
                // threads read the stored value when they start.
                SetUICultureInfo(value);
            }
        }

        public static CurrentUserDeviceSetting CurrentUserDeviceSetting
        {
            get
            {
                if (myCurrentUserDeviceSetting == null)
                    LoadSetting();
                return myCurrentUserDeviceSetting;
            }
        }

        // We need to set the culture info every time that a new thread is
        // created, otherwise every thread inherits the culture info from
        // the main thread of the application. That is wrong if the user
        // has changed the culture info between the thread creations
        private static void SetCultureInfo(string language)
        {
            // Null or empty falls back to the culture captured at type initialization; each known
            // language ID maps to a fixed culture name, and any other value also falls back.
            if (language == null || language.Length == 0)
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = myDefaultCulture;
                return;
            }
            if (language == SupportedLanguageHelper.GetLanguageID(SupportedLanguage.English))
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                return;
            }
            if (language == SupportedLanguageHelper.GetLanguageID(SupportedLanguage.Malay))
            {
                // Malay keeps ms-MY formatting except that the number and currency separators are
                // forced to "." for decimals and "," for groups, so 1234.5 formatted with N1 gives
                // 1,234.5.
                System.Globalization.CultureInfo aCultureInfo = new System.Globalization.CultureInfo("ms-MY");
                aCultureInfo.NumberFormat.CurrencyDecimalSeparator = ".";
                aCultureInfo.NumberFormat.CurrencyGroupSeparator = ",";
                aCultureInfo.NumberFormat.NumberDecimalSeparator = ".";
                aCultureInfo.NumberFormat.NumberGroupSeparator = ",";

                System.Threading.Thread.CurrentThread.CurrentCulture = aCultureInfo;
                return;
            }
            if (language == SupportedLanguageHelper.GetLanguageID(SupportedLanguage.Indonesian))
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("id-ID");
                return;
            }
            if (language == SupportedLanguageHelper.GetLanguageID(SupportedLanguage.Thai))
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("th-TH");
                return;
            }
            if (language == SupportedLanguageHelper.GetLanguageID(SupportedLanguage.SimplifiedChinese))
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("zh-CN");
                return;
            }
            if (language == SupportedLanguageHelper.GetLanguageID(SupportedLanguage.TraditionalChinese))
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("zh-TW");
                return;
            }
            System.Threading.Thread.CurrentThread.CurrentCulture = myDefaultCulture;
        }

        private static void SetUICultureInfo(string language)
        {
            // Mirrors SetCultureInfo for the UI culture, which decides which localized resources
            // are picked, with the same fallback and the same Malay separator override.
            if (language == null || language.Length == 0)
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = myDefaultUICulture;
                return;
            }
            if (language == SupportedLanguageHelper.GetLanguageID(SupportedLanguage.English))
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
                return;
            }
            if (language == SupportedLanguageHelper.GetLanguageID(SupportedLanguage.Malay))
            {
                System.Globalization.CultureInfo aCultureInfo = new System.Globalization.CultureInfo("ms-MY");
                aCultureInfo.NumberFormat.CurrencyDecimalSeparator = ".";
                aCultureInfo.NumberFormat.CurrencyGroupSeparator = ",";
                aCultureInfo.NumberFormat.NumberDecimalSeparator = ".";
                aCultureInfo.NumberFormat.NumberGroupSeparator = ",";

                System.Threading.Thread.CurrentThread.CurrentUICulture = aCultureInfo;
                return;
            }
            if (language == SupportedLanguageHelper.GetLanguageID(SupportedLanguage.Indonesian))
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("id-ID");
                return;
            }
            if (language == SupportedLanguageHelper.GetLanguageID(SupportedLanguage.Thai))
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("th-TH");
                return;
            }
            if (language == SupportedLanguageHelper.GetLanguageID(SupportedLanguage.SimplifiedChinese))
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
                return;
            }
            if (language == SupportedLanguageHelper.GetLanguageID(SupportedLanguage.TraditionalChinese))
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-TW");
                return;
            }
            System.Threading.Thread.CurrentThread.CurrentUICulture = myDefaultUICulture;
        }

        /// <summary>
        /// Raised by CloseAllForms while it closes the forms; being internal, it can be read by
        /// other code in this assembly during that time.
        /// </summary>
        internal static bool myIsCloseAllForms = false;

        /// <summary>
        /// Called by a process (e.g. PR processing) just before it opens the document it generated
        /// in a new ThreadForm: when the open windows have reached the maximum (X) set in the
        /// options, the window opened last is closed, so the generated document opens without the
        /// "too many windows" question, which the user could answer No to and lose the document.
        /// Written from its caller; below the maximum nothing is closed.
        /// </summary>
        public static void CloseLastFormWhenX()
        {
            // Reading DefaultMaximumWindows may call LoadSetting; a negative limit closes nothing.
            // Example: a limit of 10 with 9 visible forms returns here; with 10 visible forms the
            // newest visible form is closed.
            int maximum = DefaultMaximumWindows;
            if (maximum < 0 || FormCount < maximum)
                return;
            Form aLastForm = null;
            lock (myFormList.SyncRoot)
            {
                // Newest-first scan for the first entry that is non-null, not disposed and
                // visible; hidden forms are skipped.
                for (int i = myFormList.Count - 1; i >= 0; i--)
                {
                    Form aForm = (Form)myFormList[i];
                    if (aForm != null && !aForm.IsDisposed && aForm.Visible)
                    {
                        aLastForm = aForm;
                        break;
                    }
                }
            }
            if (aLastForm == null)
                return;
            // Close is marshalled to the form's own thread and waits for it; the form's own
            // closing handling can still cancel it.
            if (aLastForm.InvokeRequired)
                aLastForm.Invoke(new MethodInvoker(aLastForm.Close));
            else
                aLastForm.Close();
        }
        
        /// <summary>
        /// Close all the Forms in other threads
        /// </summary>
        public static bool CloseAllForms(Form mainForm)
        {
            // Closes every registered form except mainForm, newest first, each on the thread that
            // owns it; a failure is logged and the loop goes on. The result comes from
            // IsAllFormsClosed, which waits for the forms to disappear.
            RemoveDisposedForms();
            lock (myFormList.SyncRoot)
            {
                myIsCloseAllForms = true;
                for (int i = myFormList.Count - 1; i >= 0; i--)
                {
                    Form aForm = (Form)(myFormList[i]);
                    // Reference comparison, so only the exact mainForm instance is skipped.
                    if ((object)aForm != (object)mainForm)
                    {
                        try
                        {
                            // Invoke blocks until the owning thread has run Close.
                            if (aForm.InvokeRequired)
                                aForm.Invoke(new MethodInvoker(aForm.Close));
                            else
                                aForm.Close();
                        }
                        catch (Exception ex)
                        {
                            StandardExceptionHandler.WriteExceptionToErrorLog(ex, "CloseAllForms");
                        }
                    }
                }
                myIsCloseAllForms = false;
            }
            return IsAllFormsClosed(mainForm);
        }

        private static bool IsAllFormsClosed(Form mainForm)
        {
            bool wait = false;
            // Returns true on the first poll that finds no visible form other than mainForm; each
            // miss sleeps 50 ms and runs DoEvents so the calling thread's own messages keep
            // moving, and a form whose close was cancelled stays visible and leads to false after
            // the hundredth poll.
            for (int loop = 0; loop < 100; loop++)     // Totally wait for 5 seconds
            {
                RemoveDisposedForms();
                lock (myFormList.SyncRoot)
                {
                    int count = 0;
                    for (int i = 0; i < myFormList.Count; i++)
                    {
                        Form aForm = (Form)myFormList[i];
                        if ((object)aForm != (object)mainForm && aForm.Visible)
                        {
                            count++;
                        }
                    }
                    if (count == 0)
                        wait = true;        // no more form
                }
                if (wait)
                    return true;
                Thread.Sleep(50);
                System.Windows.Forms.Application.DoEvents();
            }
            return false;
        }

        // We need to make sure the newly created forms will use the correct
        // DefaultTextMeasurer and static language. So when creating the new form,
        // we must create a new Thread (since these types of static need one instance for each thread).
        // Otherwise the forms created from one main thread will all share the same static data,
        // although they belong to different users
        private void CreateAndRunThreadForm()
        {
            // The wait form is created on this new thread, and DoEvents lets it paint, since no
            // message loop runs here until Application.Run below.
            FormWaitWhileLaunchingThreadForm aWaitForm = new FormWaitWhileLaunchingThreadForm();
            aWaitForm.Show();
            System.Windows.Forms.Application.DoEvents();

            try
            {
                Type aType = null;
                Form aForm = null;
                // Raised before the form is created, so per-thread state is in place for its
                // constructor; the skin is applied on this thread for the same reason.
                if (InitThreadStatic != null)
                    InitThreadStatic();

                ApplySkin();
                if (myFunc != null)
                {
                    aForm = myFunc();
                }
                else if (myTypeName != null)
                {
                    // Type.GetType returns null for a name it cannot resolve, which becomes
                    // CannotGetTypeFromTypeNameException.
                    aType = Type.GetType(myTypeName);
                    if (aType == null)
                        throw new CannotGetTypeFromTypeNameException();
                    Type[] aTypes;
                    if (myTypes == null)
                    {
                        // Each parameter's runtime type is read, so on this path every parameter
                        // must be non-null. Example: params of a string and an int look for a
                        // constructor taking (String, Int32).
                        aTypes = new Type[myParams.Length];
                        for (int i = 0; i < aTypes.Length; i++)
                            aTypes[i] = myParams[i].GetType();
                    }
                    else
                        aTypes = myTypes;
                    // GetConstructor looks among public instance constructors; no match throws
                    // CannotFindConstructorException, and an exception thrown inside the
                    // constructor arrives as TargetInvocationException, which ThreadFormStart
                    // unwraps.
                    ConstructorInfo myConstructor = aType.GetConstructor(aTypes);
                    if (myConstructor == null)
                        throw new CannotFindConstructorException();
                    // as Form gives null for an object that is not a Form, and a null form skips
                    // everything below, so the thread just ends after the finally block.
                    aForm = myConstructor.Invoke(myParams) as Form;
                }
                if (aForm != null)
                {
                    aForm.Icon = Properties.Icon;
                    // Reading ShowInTaskBar may call LoadSetting on this thread.
                    aForm.ShowInTaskbar = ThreadForm.ShowInTaskBar;

                    // This event is to make sure the form is focused, otherwise
                    // we cannot focus at the newly created form, probably due to
                    // it is belong to a different thread.
                    aForm.VisibleChanged += new EventHandler(frm_VisibleChanged);

                    // For delegate-created forms the type is only known from the instance.
                    if (aType == null)
                        aType = aForm.GetType();

                    // Forms marked SingleInstanceThreadFormAttribute get neither the Window menu
                    // nor caching; they only get frm_Load, which runs the init callback.
                    object[] aAttributes = aType.GetCustomAttributes(typeof(SingleInstanceThreadFormAttribute), false);
                    if (aAttributes.Length == 0)
                    {
                        // we hook on the Load event to add our own "Window" menu.
                        aForm.Load += new EventHandler(frm_LoadThenAddWindowMenu);

                        // only if such form has "StartForm" method, then we cache it
                        // so that it can be reused when the user requests to open it again
                        bool hasStartForm = false;
                        // The same lookup LaunchNewThreadForm uses to restart a cached form: a
                        // method named StartForm or marked with StartThreadFormAttribute, public
                        // or not.
                        foreach (MethodInfo mInfo in aType.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
                        {
                            if (mInfo.Name == "StartForm" || mInfo.GetCustomAttributes(typeof(StartThreadFormAttribute),
                                false).Length != 0)
                            {
                                hasStartForm = true;
                                break;
                            }
                        }
                        if (hasStartForm)
                        {
                            // The instance is not kept here; LaunchNewThreadForm later finds
                            // cached forms through CacheFormManager.GetForm.
                            CacheForm aCacheForm = new CacheForm(aForm);
                        }
                    }
                    else
                    {
                        // we hook on the Load event to operate to the window after it has been loaded
                        aForm.Load += new EventHandler(frm_Load);
                    }

                    // Registered before the message loop, so the form counts toward FormCount and
                    // appears in the Window menu from the start.
                    AddForm(aForm);

                    aWaitForm.Dispose();
                    aWaitForm = null;
                    // Cleared so that this ThreadForm no longer holds the arguments while the form
                    // runs.
                    myParams = null;

                    // Shows the form and blocks this thread until its message loop ends when the
                    // form closes.
                    System.Windows.Forms.Application.Run(aForm);
                    if (!aForm.IsDisposed)
                    {
                        if (aForm.InvokeRequired)
                            aForm.Invoke(new MethodInvoker(aForm.Dispose));
                        else
                            aForm.Dispose();
                    }
                    Thread.Sleep(100);
                    // After a form still alive has been disposed and the short sleep, the list is
                    // pruned so this form drops out of FormList and FormCount.
                    RemoveDisposedForms();
                }
            }
            finally
            {
                // Covers exceptions and the null-form path, where the wait form was not disposed
                // above.
                if (aWaitForm != null)
                {
                    aWaitForm.Dispose();
                    aWaitForm = null;
                }
            }
        }

        private void ThreadFormStart()
        {
            // Message filters apply to the message loop of the thread that adds them, so each form
            // thread installs its own and removes them in the finally block below.
            EnterKeyMessageFilter aEnterKeyMessageFilter = new EnterKeyMessageFilter();
            System.Windows.Forms.Application.AddMessageFilter(aEnterKeyMessageFilter);
            
            SubmitErrorMessageFilter aSubmitErrorMessageFilter = new SubmitErrorMessageFilter();
            System.Windows.Forms.Application.AddMessageFilter(aSubmitErrorMessageFilter);
            
            OpenMainPageMessageFilter aOpenMainPageMessageFilter = new OpenMainPageMessageFilter();
            System.Windows.Forms.Application.AddMessageFilter(aOpenMainPageMessageFilter);

            System.Windows.Forms.Application.ThreadException += new ThreadExceptionEventHandler(StandardExceptionHandler.OnThreadException);
            // With CatchException, exceptions in this thread's message loop go to the
            // ThreadException handler instead of ending the process.
            System.Windows.Forms.Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

            // A null setting, when LoadSetting never got that far, gives the default cultures.
            SetCultureInfo(myCurrentUserDeviceSetting != null ? myCurrentUserDeviceSetting.Language : null);
            SetUICultureInfo(myCurrentUserDeviceSetting != null ? myCurrentUserDeviceSetting.UILanguage : null);

            try
            {
                bool hasOutOfMemoryException = false;
                // At most two attempts: an OutOfMemoryException triggers a full collection and one
                // retry, while any other exception leaves the loop at once for the catches below.
                for (int loop = 0; loop < 2; loop++)
                {
                    hasOutOfMemoryException = false;
                    try
                    {
                        CreateAndRunThreadForm();
                        break;
                    }
                    catch (OutOfMemoryException)
                    {
                        hasOutOfMemoryException = true;
                        System.GC.Collect();
                        System.GC.WaitForPendingFinalizers();
                    }
                }
                // Set only when the second attempt also ran out of memory.
                if (hasOutOfMemoryException)
                {
                    // This is not really out of memory. If we close all the opened forms,
                    // and re-open the same form, we will not hit out of memory exception.
                    //
                    // This could be because a large amount of memory is used for
                    // the native code.
                    try
                    {
                        AppMessage.ShowErrorMessage(Localization.Localizer.GetString(
                            ThreadFormStringId.UnableToLaunchThreadFormDueToOutOfMemory));
                    }
                    catch
                    { }
                }
            }
            catch (TargetInvocationException ex)
            {
                try
                {
                    // Unwraps reflection's wrapper to the innermost exception; an AppException is
                    // shown as a message, and anything else goes to the standard handler.
                    Exception baseException = ex.GetBaseException();
                    if (baseException is AppException)
                    {
                        AppMessage.ShowErrorMessage(Localization.Localizer.GetString(
                            ThreadFormStringId.UnableToLaunchThreadForm,
                            baseException.Message));
                    }
                    else
                        StandardExceptionHandler.OnThreadException(this, new ThreadExceptionEventArgs(baseException));
                }
                catch
                { }
            }
            catch (AppException ex)
            {
                try
                {
                    AppMessage.ShowErrorMessage(Localization.Localizer.GetString(
                        ThreadFormStringId.UnableToLaunchThreadForm,
                        ex.Message));
                }
                catch
                { }
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                // Win32Exception derives from ExternalException, so its catch has to come first;
                // both show the same message.
                try
                {
                    AppMessage.ShowErrorMessage(Localization.Localizer.GetString(
                        ThreadFormStringId.UnableToLaunchThreadForm,
                        ex.Message));
                }
                catch
                { }
            }
            catch (System.Runtime.InteropServices.ExternalException ex)
            {
                try
                {
                    AppMessage.ShowErrorMessage(Localization.Localizer.GetString(
                        ThreadFormStringId.UnableToLaunchThreadForm,
                        ex.Message));
                }
                catch
                { }
            }
            catch (Exception ex)
            {
                try
                {
                    // The inner exception, when there is one, is reported in place of its wrapper.
                    if (ex.InnerException != null)
                        StandardExceptionHandler.OnThreadException(this, new System.Threading.ThreadExceptionEventArgs(ex.InnerException));
                    else
                        StandardExceptionHandler.OnThreadException(this, new System.Threading.ThreadExceptionEventArgs(ex));
                }
                catch
                { }
            }
            finally
            {
                // Undoes the setup with an equal delegate and the same filter instances, so
                // exactly these registrations are removed.
                System.Windows.Forms.Application.ThreadException -= new ThreadExceptionEventHandler(StandardExceptionHandler.OnThreadException);
                System.Windows.Forms.Application.RemoveMessageFilter(aOpenMainPageMessageFilter);
                System.Windows.Forms.Application.RemoveMessageFilter(aSubmitErrorMessageFilter);
                System.Windows.Forms.Application.RemoveMessageFilter(aEnterKeyMessageFilter);
            }
        }

        /// <summary>
        /// Keys for localized text; HitMaximumWindows takes the open count as {0} and the limit as
        /// {1}, and UnableToLaunchThreadForm takes the error message as {0}.
        /// </summary>
        [CYDETOR.Localization.LocalizableString]
        private enum ThreadFormStringId
        {
            [CYDETOR.Localization.DefaultString("You have opened {0} windows, which has hit the default {1} maximum windows. Do you still want to open this window?\n(Note: Open too many windows can make you confused and can easily get Out of Memory error.)\n(Hint: You can always change the default maximum number of windows in the Option dialog.)")]
            HitMaximumWindows,
            [CYDETOR.Localization.DefaultString("Too many windows")]
            TooManyWindows,
            [CYDETOR.Localization.DefaultString("Unable to launch a new form in new thread because of Out of Memory.")]
            UnableToLaunchThreadFormDueToOutOfMemory,
            [CYDETOR.Localization.DefaultString("Unable to launch a new form in new thread. The below line is the error message:\n{0}")]
            UnableToLaunchThreadForm,
        }

        // This function is called by the parent thread to show the form.
        public void Show()
        {
            // Runs on the caller's thread. A factory delegate always gets a new window; for a type
            // name, a type marked SingleInstanceThreadFormAttribute reuses its live instance
            // through FindForm and a marshalled activation, and launches only when none exists.
            if (myFunc != null)
            {
                // dynamically created from  code. We always create a new window
                LaunchNewThreadForm();
            }
            else
            {
                Type aType = Type.GetType (myTypeName);
                object[] aAttributes = aType.GetCustomAttributes(typeof(SingleInstanceThreadFormAttribute), false);
                if (aAttributes.Length != 0)
                {
                    Form aForm = FindForm(aType);
                    if (aForm != null)
                    {
                        DoActivateForm(aForm);
                        return;
                    }
                    else
                    {
                        LaunchNewThreadForm();
                    }
                }
                else
                {
                    LaunchNewThreadForm();
                }
            }
        }

        private void ShowForm(Form frm)
        {
            frm.Show();
            frm.BringToFront();
        }

        // We will create a new thread to show the form.
        private void LaunchNewThreadForm()
        {
            // The limit check comes before the cache lookup, so even reusing a cached form can
            // prompt. Example: a limit of 10 with 10 visible forms gives count >= limit, the user
            // is asked, and No cancels the launch.
            int iDefaultMaximumWindows = ThreadForm.DefaultMaximumWindows;
            // Check the total number of Forms opened currently.
            // If it has exceeded the max limit, display a prompt to remind the user and ask for confirm
            int count = FormCount;
            if (count >= iDefaultMaximumWindows)
            {
                if (DevExpress.XtraEditors.XtraMessageBox.Show(
                    Localization.Localizer.GetString(ThreadFormStringId.HitMaximumWindows,
                    count, iDefaultMaximumWindows),
                    Localization.Localizer.GetString(ThreadFormStringId.TooManyWindows),
                    MessageBoxButtons.YesNo) == DialogResult.No)
                    return;
            }

            // try to see if we have it in the cache, only if we need to open

            if (myTypeName != null)
            {
                Type t = Type.GetType(myTypeName);
                if (t == null)
                    throw new CannotGetTypeFromTypeNameException();
                // A cached form is reused only if it is still alive and its type has a start
                // method; both the start method and the Show run on the cached form's thread
                // through Invoke.
                CacheForm aCacheForm = CacheFormManager.GetForm(t);
                if (aCacheForm != null && aCacheForm.Form != null && !aCacheForm.Form.IsDisposed)
                {
                    MethodInfo m = null;
                    foreach (System.Reflection.MethodInfo mInfo in t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
                    {
                        if (mInfo.Name == "StartForm" || mInfo.GetCustomAttributes(typeof(StartThreadFormAttribute),
                            false).Length != 0)
                        {
                            m = mInfo;
                            break;
                        }
                    }

                    if (m != null)
                    {
                        // StartForm passes myParams to the method found, so the arguments must fit
                        // that method's signature rather than the constructor's; its exceptions
                        // come back to this thread through Invoke.
                        aCacheForm.Form.Invoke(new StartCachedFormDelegate(StartForm),
                            new object[] { aCacheForm.Form, m, myParams });

                        // If starting the form disposed it, there is no return, and a fresh thread
                        // is launched instead.
                        if (!aCacheForm.Form.IsDisposed)
                        {
                            aCacheForm.Form.Invoke(new MethodInvoker(aCacheForm.Show));
                            return;
                        }
                    }
                }
            }

            // start a new thread, because we want to closing of this window does not cause the closing
            // of the whole application.
            Thread aThread = new Thread(new ThreadStart(ThreadFormStart));
            // The name carries the form type, which helps to tell form threads apart in a
            // debugger.
            if (myTypeName != null)
                aThread.Name = "ThreadForm." + myTypeName;
            else
                aThread.Name = "ThreadForm.null";

            // we change the ApartmentState to STA because the forms need it.
            aThread.SetApartmentState(ApartmentState.STA);
            // Threads are foreground by default, so this one keeps the process alive until its
            // form closes.
            aThread.Start();
        }

        delegate void StartCachedFormDelegate(Form frm, MethodInfo m, object[] parameters);

        private void StartForm(Form frm, MethodInfo m, object[] parameters)
        {
            // Runs on the cached form's thread via Invoke; the method's return value is discarded.
            m.Invoke(frm, parameters);
        }

        private void frm_VisibleChanged(object sender, EventArgs e)
        {
            Form aForm = (Form)sender;
            // This seems to be the way to ensure always focus the Form in Window if it is not alwaysontop
            if (!aForm.TopMost)
            {
                // Switching TopMost on and off lifts the window to the top of the z-order without
                // leaving it pinned; a form that is already TopMost skips this.
                aForm.TopMost = true;
                aForm.TopMost = false;
            }

            aForm.BringToFront();
            aForm.Focus();

            // we unhook the event, as it is useful to focus the window only once when it
            // appears at the first time.
            aForm.VisibleChanged -= new EventHandler(frm_VisibleChanged);
        }

        private void frm_Load(object sender, EventArgs e)
        {
            Form aForm = (Form)sender;
            // Single-instance forms only get this handler, so the callback is all the
            // customization they receive.
            if (myInitFormFunc != null)
                myInitFormFunc(aForm);

            // we unhook the event, as it is useful to call Load only once.
            aForm.Load -= new EventHandler(frm_Load);
        }

        private void frm_LoadThenAddWindowMenu(object sender, EventArgs e)
        {
            Form aForm = (Form)sender;

            // First, we have to customize it using this myInitFormFunc.
            // The XtraForm would need to use it to customize the icon, font and so on
            if (myInitFormFunc != null)
                myInitFormFunc(aForm);

            // Look through all BarManager and pick the one that has MainMenu being set
            // This should be adequate. If a Form has more than one MainMenu, then it is a bug of form design
            foreach (Control ctl in aForm.Controls)
            {
                // Only the form's direct child controls are searched, and the first BarDockControl
                // whose manager has a main menu wins; a form without one gets no Window menu.
                if (ctl is DevExpress.XtraBars.BarDockControl &&
                    ((DevExpress.XtraBars.BarDockControl)ctl).Manager != null &&
                    ((DevExpress.XtraBars.BarDockControl)ctl).Manager.MainMenu != null)
                {
                    // We found the main menu. Then we will insert the Window menu
                    AddWindowMenu(((DevExpress.XtraBars.BarDockControl)ctl).Manager);
                    break;
                }
            }

            // we unhook the event, as it is useful to call Load only once.
            aForm.Load -= new EventHandler(frm_LoadThenAddWindowMenu);
        }

        // This is to initialize the font of Bar, using the same font of the Ribbon
        public static void SetDefaultBarAndDockingControllerAppearances()
        {
            // Each call builds a new Font and applies it to the bar, main menu and submenu
            // appearances of the shared default BarAndDockingController.
            Font iBarFont;
            if (UseLargeMenuFontSize)
                iBarFont = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            else
                iBarFont = new Font("Tahoma", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            DevExpress.XtraBars.BarAndDockingController.Default.AppearancesBar.BarAppearance.SetFont(iBarFont);
            DevExpress.XtraBars.BarAndDockingController.Default.AppearancesBar.MainMenuAppearance.SetFont(iBarFont);
            DevExpress.XtraBars.BarAndDockingController.Default.AppearancesBar.SubMenu.AppearanceMenu.SetFont(iBarFont);
        }

        // This is to insert the Window menu.
        public static void AddWindowMenu(DevExpress.XtraBars.BarManager barManager)
        {
            // Called on each form's Load, so the font is applied again with the current
            // UseLargeMenuFontSize every time a window opens.
            SetDefaultBarAndDockingControllerAppearances();

            // BeginInit and EndInit bracket the changes so the manager applies them together; new
            // IDs from GetNewItemId keep the added items apart from the form's own items.
            barManager.BeginInit();
            DevExpress.XtraBars.BarSubItem barMenuWindow = new DevExpress.XtraBars.BarSubItem();
            DevExpress.XtraBars.BarButtonItem barButtonSendToBack = new DevExpress.XtraBars.BarButtonItem();
            DevExpress.XtraBars.BarListItem barListItemWindowList = new DevExpress.XtraBars.BarListItem();
            barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			    barMenuWindow,
			    barButtonSendToBack,
			    barListItemWindowList});

            // We have to add the barMenuWindow menu to the MainMenu, otherwise it will not show in the form.
            // This also only works if the MainMenu is defined
            if (barManager.MainMenu != null)
            {
                DevExpress.XtraBars.Bar aMainMenu = barManager.MainMenu;
                aMainMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				   new DevExpress.XtraBars.LinkPersistInfo(barMenuWindow)});
                aMainMenu.OptionsBar.AllowQuickCustomization = false;
                aMainMenu.OptionsBar.DrawDragBorder = false;
                aMainMenu.BarItemHorzIndent = 6;
            }

            barMenuWindow.Caption = Localization.Localizer.GetString(Localization.CYDETORStringId.Window);
            barMenuWindow.Id = barManager.GetNewItemId();
            // The Window menu holds Send to Back, then the list of open windows, which starts a
            // new group because of the true argument, giving a separator between them.
            barMenuWindow.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			    new DevExpress.XtraBars.LinkPersistInfo(barButtonSendToBack),
			    new DevExpress.XtraBars.LinkPersistInfo(barListItemWindowList, true)});
            barMenuWindow.Name = "barMenuWindow";

            barButtonSendToBack.Caption = Localization.Localizer.GetString(Localization.CYDETORStringId.SendToBack);
            barButtonSendToBack.Id = barManager.GetNewItemId();
            barButtonSendToBack.Name = "barButtonSendToBack";
            barButtonSendToBack.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonSendToBack_ItemClick);

            barListItemWindowList.Caption = Localization.Localizer.GetString(Localization.CYDETORStringId.OpenedWindows);
            barListItemWindowList.Id = barManager.GetNewItemId();
            barListItemWindowList.Name = "barListItemWindowList";
            barListItemWindowList.ListItemClick += new DevExpress.XtraBars.ListItemClickEventHandler(barListItemWindowList_ListItemClick);
            // GetItemData refills the list from FormList each time the list needs its items, so it
            // reflects windows opened or closed since the menu was built.
            barListItemWindowList.GetItemData += new EventHandler(barListItemWindowList_GetItemData);

            barManager.EndInit();
        }

        private static void barButtonSendToBack_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Only the form that owns this menu is sent back; each step of the link chain is
            // checked for null first.
            if (e.Link != null && e.Link.Manager != null && e.Link.Manager.Form != null)
                e.Link.Manager.Form.SendToBack();
        }

        private static void barListItemWindowList_ListItemClick(object sender, DevExpress.XtraBars.ListItemClickEventArgs e)
        {
            // e.Index is a position in FormList's visible order, which ActivateFormByIndex
            // rebuilds in the same way.
            ThreadForm.ActivateFormByIndex(e.Index);
        }

        private static void barListItemWindowList_GetItemData(object sender, EventArgs e)
        {
            DevExpress.XtraBars.BarListItem barListItem = (DevExpress.XtraBars.BarListItem)sender;
            // BeginUpdate and EndUpdate sit in try and finally so the list leaves update mode even
            // if reading FormList throws.
            barListItem.BeginUpdate();
            try
            {
                barListItem.Strings.Clear();
                barListItem.Strings.AddRange(ThreadForm.FormList);
            }
            finally
            {
                barListItem.EndUpdate();
            }
        }

        /// <summary>
        /// Serializable with the serialization constructor, the usual pattern for exceptions;
        /// thrown when no public constructor matches the chosen parameter types.
        /// </summary>
        [Serializable ()]
        public class CannotFindConstructorException : Exception
        {
            public CannotFindConstructorException() 
                : base ("Cannot find the correct Constructor of the Form.")
            {
            }

            public CannotFindConstructorException(String message)
                : base(message)
            {
            }

            public CannotFindConstructorException(String message, Exception innerException)
                : base(message, innerException)
            {
            }

            protected CannotFindConstructorException(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
            }
        }

        /// <summary>
        /// Thrown when Type.GetType cannot resolve the type name, both in CreateAndRunThreadForm
        /// and in LaunchNewThreadForm.
        /// </summary>
        [Serializable ()]
        public class CannotGetTypeFromTypeNameException : Exception
        {
            public CannotGetTypeFromTypeNameException() 
                : base ("Cannot get type from type name find the correct Constructor of the Form.")
            {
            }

            public CannotGetTypeFromTypeNameException(String message)
                : base(message)
            {
            }

            public CannotGetTypeFromTypeNameException(String message, Exception innerException)
                : base(message, innerException)
            {
            }

            protected CannotGetTypeFromTypeNameException(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
            }
        }
    }
}
