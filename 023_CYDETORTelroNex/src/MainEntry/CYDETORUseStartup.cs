/*
 * Chooses and runs one preset database startup for a desktop client, based on which marker files
 * PathHelper.GetStartupFile locates. CheckCYDETORUse refreshes a set of static flags from those
 * markers. StartCYDETORUse and StartCYDETORUseManagementStudio call it, then run Initialize, set
 * the embedded icon and dispatch to one private startup by fixed precedence. Each private startup
 * registers a database entry on TelroNexServer, builds a DBSetting from entry 0, makes that entry
 * active and logs in. Most then run the main form, while the management-studio support path
 * returns the setting to its caller instead.
 */
using System.Windows.Forms;

using CYDETOR.Configuration;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.MainEntry
{
	/// <summary>
	/// Extends Startup and relies on its Initialize, Login, RunMainForm, SetApplicationIcon and
	/// myDefault members, adding marker-driven selection of which database to open.
	/// </summary>
	public class CYDETORUseStartup : Startup
	{
		#region Private Constants ..........
		
		/// <summary>
		/// Flags are static and filled by CheckCYDETORUse. They hold their last values until the next
		/// check.
		/// </summary>
		private static bool myForCYDETOR = false;
		private static bool myForKK = false;
		private static bool myForTelroNex = false;
		private static bool myForTelroNexSupport = false;
		private static bool myForTelroNexSingapore = false;
		private static bool myForTelroNexMyanmar = false;
		
		#endregion
		
		#region Public Class Properties ..........

		/// <summary>
		/// Reflects the last CheckCYDETORUse result and is false before any check has run.
		/// </summary>
		internal static bool ForCYDETOR
		{
			get { return myForCYDETOR; }
		}
		
		#endregion
		
		#region Public Class Methods .............
		
		public static bool CheckCYDETORUse()
		{
			try
			{
				// This is a plain assignment rather than an OR, so every check starts from the
				// ForCYDETOR marker alone and overwrites the result of any earlier check.
				myForCYDETOR = System.IO.File.Exists(PathHelper.GetStartupFile("ForCYDETOR"));
				myForKK = System.IO.File.Exists(PathHelper.GetStartupFile("ForKK"));
				// Every marker file also sets myForCYDETOR, so the return value is true when any one
				// marker is present. Which startup runs is decided later by the order of checks in
				// StartCYDETORUse, not by the order of reading here.
				if (myForKK)
				{
					myForCYDETOR = true;
				}
				myForTelroNex = System.IO.File.Exists(PathHelper.GetStartupFile("ForTelroNex"));
				if (myForTelroNex)
				{
					myForCYDETOR = true;
				}
				myForTelroNexSupport = System.IO.File.Exists(PathHelper.GetStartupFile("ForTelroNexSupport"));
				if (myForTelroNexSupport)
				{
					myForCYDETOR = true;
				}
				myForTelroNexSingapore = System.IO.File.Exists(PathHelper.GetStartupFile("ForTelroNexSingapore"));
				if (myForTelroNexSingapore)
				{
					myForCYDETOR = true;
				}
				
				myForTelroNexMyanmar = System.IO.File.Exists(PathHelper.GetStartupFile("ForTelroNexMyanmar"));
				if (myForTelroNexMyanmar)
				{
					myForCYDETOR = true;
				}
			}
			catch
			{
				// An exception while locating a marker ends the check early. Clearing the flag
				// here makes the method return false, so neither start method initializes or logs
				// in.
				myForCYDETOR = false;
				myForKK = false;
				myForTelroNex = false;
				myForTelroNexSupport = false;
			}
			return myForCYDETOR;
		}
		
		public static CYDETORUseStartup InitDefaultCYDETORUse()
		{
			// Replaces the shared myDefault instance on each call. The cast is needed because the
			// method returns this subclass type.
			myDefault = new CYDETORUseStartup();
			return (CYDETORUseStartup)myDefault;
		}
		
		public void StartCYDETORUse()
		{
			// Precedence when several markers exist: KK, then TelroNex, then Singapore, then
			// Myanmar, then Support, and otherwise plain CYDETOR. A lone ForCYDETOR marker therefore
			// reaches CYDETORStartup only when no other marker is present.
			if (CheckCYDETORUse())
			{
				// Initialize runs only when at least one marker exists and always before the icon
				// is set and before any Login. With no marker the method returns without doing
				// anything.
				Initialize();
				this.SetTelroNexSdnBhdIcon();
				if (myForKK)
				{
					this.KKStartup();
				}
				else if (myForTelroNex)
				{
					this.TelroNexStartup();
				}
				else if (myForTelroNexSingapore)
				{
					this.TelroNexSingaporeStartup();
				}
				else if (myForTelroNexMyanmar)
				{
					this.TelroNexMyanmarStartup();
				}
				else if (myForTelroNexSupport)
				{
					this.TelroNexSupportStartup();
				}
				else
				{
					this.CYDETORStartup();
				}
			}
		}
		
		/// <summary>
		/// Routes the base class's default-icon hook to the same embedded icon that the start
		/// methods set.
		/// </summary>
		protected override void SetDefaultApplicationIcon()
		{
			this.SetTelroNexSdnBhdIcon();
		}	
		
		private void SetTelroNexSdnBhdIcon()
		{
			// The name must match the embedded resource's full manifest name.
			// GetManifestResourceStream returns null for an unknown name, and building the Icon
			// from that stream would then fail.
			using (System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("CYDETOR.TelroNex.MainEntry.telronex21.ico"))
			{
				this.SetApplicationIcon(new System.Drawing.Icon(stream));
			}
		}
		
		/// <summary>
		/// Same marker precedence as StartCYDETORUse, but only the Support branch returns a setting to
		/// the caller. The other branches log in and run the main form themselves, then fall
		/// through to return null.
		/// </summary>
		public CYDETOR.Data.DBSetting StartCYDETORUseManagementStudio()
		{
			if (CheckCYDETORUse())
			{
				Initialize();
				this.SetTelroNexSdnBhdIcon();
				if (myForKK)
				{
					this.KKStartup();
				}
				else if (myForTelroNex)
				{
					this.TelroNexStartup();
				}
				else if (myForTelroNexSingapore)
				{
					this.TelroNexSingaporeStartup();
				}
				else if (myForTelroNexMyanmar)
				{
					this.TelroNexMyanmarStartup();
				}
				else if (myForTelroNexSupport)
				{
					// This is the only early return. A non-null result therefore means the support
					// marker won precedence and its Login succeeded.
					return this.TelroNexSupportManagementStudioStartup();
				}
				else
				{
					this.CYDETORStartup();
				}
			}
			return null;
		}
		#endregion
		#region Private Class Methods ..............		

		private void CYDETORStartup()
		{
			// The five startups that run the main form repeat this exact sequence and differ only
			// in the literal arguments passed to AddDatabaseInfo, such as the database name. A
			// change to the sequence has to be made in each of them.
			DatabaseManagement.Default.DatabaseManager.AddDatabaseInfo(TelroNexServer, "sa", CYDETOR.TelroNex.Authentication.DefaultPassword.GetTelroNexPassword(), "AED_CYDETOR", "", "", "Northwind Software Inc.", "2005", System.Drawing.Color.White.ToArgb(), "1.0.9.71", false);
			// Entry 0 is read back instead of anything returned by the add call. The entry just
			// added is used only if it is the first one the manager holds.
			DatabaseInfo databaseInfo = DatabaseManagement.Default.DatabaseManager.GetDatabaseInfo(0);
			CYDETOR.Data.DBSetting dbSetting = new CYDETOR.Data.DBSetting(CYDETOR.Data.DBServerType.SQL, databaseInfo.ServerName, databaseInfo.SAName, databaseInfo.SAPassword, databaseInfo.DatabaseName);
			DatabaseManagement.ActiveDatabaseInfo = databaseInfo;
			
			if (dbSetting != null)
			{
				// RunMainForm is reached only after a successful Login. A failed Login returns
				// quietly, with the database info already set as active.
				if (Login(dbSetting, "", "", StartupLicenseControlType.Default, "", 0, StartupPlugInOption.LoadStandardPlugIn, true, false, false))
				{
					RunMainForm(dbSetting);
				}
			}
		}
		
		/// <summary>
		/// This branch is picked first whenever the ForKK marker exists, even if other markers are
		/// present too.
		/// </summary>
		private void KKStartup()
		{
			DatabaseManagement.Default.DatabaseManager.AddDatabaseInfo(TelroNexServer, "sa", CYDETOR.TelroNex.Authentication.DefaultPassword.GetTelroNexPassword(), "AED_K", "", "", "Fabrikam Systems", "2005", System.Drawing.Color.White.ToArgb(), "1.0.9.71", false);
			DatabaseInfo databaseInfo = DatabaseManagement.Default.DatabaseManager.GetDatabaseInfo(0);
			CYDETOR.Data.DBSetting dbSetting = new CYDETOR.Data.DBSetting(CYDETOR.Data.DBServerType.SQL, databaseInfo.ServerName, databaseInfo.SAName, databaseInfo.SAPassword, databaseInfo.DatabaseName);
			DatabaseManagement.ActiveDatabaseInfo = databaseInfo;
			
			if (dbSetting != null)
			{
				if (Login(dbSetting, "", "", StartupLicenseControlType.Default, "", 0, StartupPlugInOption.LoadStandardPlugIn, true, false, false))
				{
					RunMainForm(dbSetting);
				}
			}
		}
		
		/// <summary>
		/// This branch is chosen when ForTelroNex is present and ForKK is absent. It uses a
		/// different database name and colour literal from the CYDETOR branch.
		/// </summary>
		private void TelroNexStartup()
		{
			DatabaseManagement.Default.DatabaseManager.AddDatabaseInfo(TelroNexServer, "sa", CYDETOR.TelroNex.Authentication.DefaultPassword.GetTelroNexPassword(), "AED_AUTO", "", "", "Contoso Ledger Inc.", "2007", System.Drawing.Color.Navy.ToArgb(), "1.0.9.71", false);
			DatabaseInfo databaseInfo = DatabaseManagement.Default.DatabaseManager.GetDatabaseInfo(0);
			CYDETOR.Data.DBSetting dbSetting = new CYDETOR.Data.DBSetting(CYDETOR.Data.DBServerType.SQL, databaseInfo.ServerName, databaseInfo.SAName, databaseInfo.SAPassword, databaseInfo.DatabaseName);
			DatabaseManagement.ActiveDatabaseInfo = databaseInfo;
			
			if (dbSetting != null)
			{
				if (Login(dbSetting, "", "", StartupLicenseControlType.Default, "", 0, StartupPlugInOption.LoadStandardPlugIn, true, false, false))
				{
					RunMainForm(dbSetting);
				}
			}
		}	
		
		/// <summary>
		/// This branch targets the same database as TelroNexSupportManagementStudioStartup but runs
		/// the main form with standard plug-ins instead of returning the setting.
		/// </summary>
		private void TelroNexSupportStartup()
		{
			DatabaseManagement.Default.DatabaseManager.AddDatabaseInfo(TelroNexServer, "sa", CYDETOR.TelroNex.Authentication.DefaultPassword.GetTelroNexPassword(), "AED_AUTOSUPPORT", "", "", "Contoso Ledger Inc.", "2007", System.Drawing.Color.Navy.ToArgb(), "1.0.9.71", false);
			DatabaseInfo databaseInfo = DatabaseManagement.Default.DatabaseManager.GetDatabaseInfo(0);
			CYDETOR.Data.DBSetting dbSetting = new CYDETOR.Data.DBSetting(CYDETOR.Data.DBServerType.SQL, databaseInfo.ServerName, databaseInfo.SAName, databaseInfo.SAPassword, databaseInfo.DatabaseName);
			DatabaseManagement.ActiveDatabaseInfo = databaseInfo;
			
			if (dbSetting != null)
			{
				if (Login(dbSetting, "", "", StartupLicenseControlType.Default, "", 0, StartupPlugInOption.LoadStandardPlugIn, true, false, false))
				{
					RunMainForm(dbSetting);
				}
			}
		}
		
		/// <summary>
		/// This branch is reached only when neither the KK nor the TelroNex marker exists.
		/// </summary>
		private void TelroNexSingaporeStartup()
		{
			DatabaseManagement.Default.DatabaseManager.AddDatabaseInfo(TelroNexServer, "sa", CYDETOR.TelroNex.Authentication.DefaultPassword.GetTelroNexPassword(), "AED_AC_SING", "", "", "CONTOSO ASIA CORP.", "2017", System.Drawing.Color.Navy.ToArgb(), "1.0.9.71", false);
			DatabaseInfo databaseInfo = DatabaseManagement.Default.DatabaseManager.GetDatabaseInfo(0);
			CYDETOR.Data.DBSetting dbSetting = new CYDETOR.Data.DBSetting(CYDETOR.Data.DBServerType.SQL, databaseInfo.ServerName, databaseInfo.SAName, databaseInfo.SAPassword, databaseInfo.DatabaseName);
			DatabaseManagement.ActiveDatabaseInfo = databaseInfo;
			
			if (dbSetting != null)
			{
				if (Login(dbSetting, "", "", StartupLicenseControlType.Default, "", 0, StartupPlugInOption.LoadStandardPlugIn, true, false, false))
				{
					RunMainForm(dbSetting);
				}
			}
		}
		
		/// <summary>
		/// This branch is reached only when the KK, TelroNex and Singapore markers are all absent.
		/// </summary>
		private void TelroNexMyanmarStartup()
		{
			DatabaseManagement.Default.DatabaseManager.AddDatabaseInfo(TelroNexServer, "sa", CYDETOR.TelroNex.Authentication.DefaultPassword.GetTelroNexPassword(), "AED_AC_MMK", "", "", "CONTOSO NORTH CORP.", "2017", System.Drawing.Color.Navy.ToArgb(), "1.0.9.71", false);
			DatabaseInfo databaseInfo = DatabaseManagement.Default.DatabaseManager.GetDatabaseInfo(0);
			CYDETOR.Data.DBSetting dbSetting = new CYDETOR.Data.DBSetting(CYDETOR.Data.DBServerType.SQL, databaseInfo.ServerName, databaseInfo.SAName, databaseInfo.SAPassword, databaseInfo.DatabaseName);
			DatabaseManagement.ActiveDatabaseInfo = databaseInfo;
			
			if (dbSetting != null)
			{
				if (Login(dbSetting, "", "", StartupLicenseControlType.Default, "", 0, StartupPlugInOption.LoadStandardPlugIn, true, false, false))
				{
					RunMainForm(dbSetting);
				}
			}
		}
		
		private CYDETOR.Data.DBSetting TelroNexSupportManagementStudioStartup()
		{
			DatabaseManagement.Default.DatabaseManager.AddDatabaseInfo(TelroNexServer, "sa", CYDETOR.TelroNex.Authentication.DefaultPassword.GetTelroNexPassword(), "AED_AUTOSUPPORT", "", "", "Contoso Ledger Inc.", "2007", System.Drawing.Color.Navy.ToArgb(), "1.0.9.71", false);
			DatabaseInfo databaseInfo = DatabaseManagement.Default.DatabaseManager.GetDatabaseInfo(0);
			CYDETOR.Data.DBSetting dbSetting = new CYDETOR.Data.DBSetting(CYDETOR.Data.DBServerType.SQL, databaseInfo.ServerName, databaseInfo.SAName, databaseInfo.SAPassword, databaseInfo.DatabaseName);
			DatabaseManagement.ActiveDatabaseInfo = databaseInfo;
			
			if (dbSetting != null)
			{
				// The data-consistency plug-in option replaces the standard one, and RunMainForm
				// is not called. The caller receives dbSetting and decides what to run with it.
				if (Login(dbSetting, "", "", StartupLicenseControlType.Default, "", 0, StartupPlugInOption.LoadDataConsistencyPlugIn, true, false, false))
				{
					return dbSetting;
				}
			}
			// Reaching this point means Login rejected the setting. The caller sees the same null
			// as when no support marker was found.
			return null;
		}
		
		/// <summary>
		/// Read once, when the type is first initialized, so later edits to the config file take
		/// effect only after a restart. The literal after ?? applies only when the key is missing,
		/// because AppSettings returns null then. An empty configured value is kept as it is.
		/// </summary>
		private static readonly string TelroNexServer = System.Configuration.ConfigurationManager.AppSettings["TelroNexServer"] ?? @"192.168.0.6,49580";
		
		#endregion
	}
}
