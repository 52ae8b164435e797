/*
 * Keeps one ScriptManager per database connection string; each caches, under a script name, a
 * compiled script class plus any extra registered types, and builds ScriptObjects by instantiating
 * them. CreateObject reloads a script from the database when its stored last-update value differs
 * from the cached one, compiles it through CompileScript (ParseScript splits leading using lines
 * from member code) and caches the first exported type. Types registered through the static
 * obsolete methods before any manager exists are queued in a static DataTable and replayed by the
 * next manager's constructor. Registrations made while a static counter is positive are marked
 * internal, and a cached internal entry skips the license check in CreateObject.
 */
using System;
using System.Collections.Generic;
using CYDETOR.TelroNex.Scripting.Data;
using System.IO;
using System.CodeDom.Compiler;
using System.Collections;

namespace CYDETOR.TelroNex.Scripting
{
	public class ScriptManager
	{
		/// <summary>
		/// Managers keyed by DBSetting.ConnectionString, so settings with equal strings share one
		/// manager and its cache.
		/// </summary>
		private static Hashtable myHashTable = new Hashtable();
		/// <summary>
		/// Nesting counter: every EnableInternalScript needs its own DisableInternalScript before
		/// registrations stop being marked internal, and it never drops below zero.
		/// </summary>
		private static int myEnableInternalScriptCounter = 0;

		/// <summary>
		/// Cache entry for one script name. ClassType stays null when only registered types exist;
		/// LastUpdate is -1 for entries created by registration and 0 for those created by
		/// CreateObjectFromScript.
		/// </summary>
		class AsmEntry
		{
			public Type ClassType;
			public int LastUpdate;
			public bool IsInternalScript;
			public List<Type> OtherTypes = new List<Type>();
			public string PlugInName = "";

			public AsmEntry(Type type, int lastUpdate)
			{
				ClassType = type;
				LastUpdate = lastUpdate;
			}
		}

		/// <summary>
		/// Script name to AsmEntry, always read and changed under lock(this).
		/// </summary>
		Hashtable myAssemblies = new Hashtable();

		CYDETOR.Data.DBSetting myDBSetting;

		/// <summary>
		/// Replays queued registrations with the internal flag captured when each was queued, then
		/// clears the table, so each queued row reaches only the first manager built after it.
		/// </summary>
		internal ScriptManager(CYDETOR.Data.DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
			lock (typeof(ScriptManager))
			{
				if (myRegisterTypeTable != null && myRegisterTypeTable.Rows.Count > 0)
				{
					foreach (System.Data.DataRow row in myRegisterTypeTable.Rows)
						RegisterByType(row["ScriptName"].ToString(), Type.GetType(row["AssemblyQualifiedName"].ToString()), row["PlugInName"].ToString(), (bool)row["IsInternalScript"]);
					myRegisterTypeTable.Clear();
				}
			}
		}

		/// <summary>
		/// On a cache hit, a cached setting with TransactionLevel above 0 is swapped for a caller's
		/// level-0 setting; for example cached 1 and caller 0 replaces it, while cached 0 and
		/// caller 2 keeps it.
		/// </summary>
		public static ScriptManager GetOrCreate(CYDETOR.Data.DBSetting dbSetting)
		{
			lock (myHashTable.SyncRoot)
			{
				if (myHashTable.ContainsKey(dbSetting.ConnectionString))
				{
					ScriptManager result = (ScriptManager)myHashTable[dbSetting.ConnectionString];
					if (result.myDBSetting.TransactionLevel > 0 && dbSetting.TransactionLevel == 0)
						result.myDBSetting = dbSetting;
					return result;
				}
				else
				{
					ScriptManager result = new ScriptManager(dbSetting);
					myHashTable.Add(dbSetting.ConnectionString, result);
					return result;
				}
			}
		}

		internal static void EnableInternalScript()
		{
			myEnableInternalScriptCounter++;
		}

		internal static void DisableInternalScript()
		{
			if (myEnableInternalScriptCounter > 0)
				myEnableInternalScriptCounter--;
		}

		static bool IsInternalScriptEnabled()
		{
			return myEnableInternalScriptCounter > 0;
		}

		private static System.Data.DataTable myRegisterTypeTable = null;
		private static void AddRegisterType(string scriptName, Type type, string plugInName)
		{
			lock (typeof(ScriptManager))
			{
				if (myRegisterTypeTable == null)
				{
					myRegisterTypeTable = new System.Data.DataTable();
					myRegisterTypeTable.Columns.Add("ScriptName", typeof(string));
					myRegisterTypeTable.Columns.Add("AssemblyQualifiedName", typeof(string));
					myRegisterTypeTable.Columns.Add("PlugInName", typeof(string));
					myRegisterTypeTable.Columns.Add("IsInternalScript", typeof(bool));
				}
				// The internal flag is captured now, not when the row is replayed.
				myRegisterTypeTable.Rows.Add(new object[] { scriptName, type.AssemblyQualifiedName, plugInName, IsInternalScriptEnabled() });
			}
		}

		/// <summary>
		/// Returns whichever manager Hashtable enumeration yields first, or null when none exists
		/// yet.
		/// </summary>
		static ScriptManager GetFirstScriptManager()
		{
			lock (typeof(ScriptManager))
				if (myHashTable.Count > 0)
					foreach (object key in myHashTable.Keys)
						return (ScriptManager)myHashTable[key];
			return null;
		}

		/// <summary>
		/// Register a type, can be used to create ScriptObject
		/// </summary>
		/// <param name="scriptName">The script name, similar as the name you use CreateObject method</param>
		/// <param name="type">The type</param>
		[Obsolete("Use object way and call to RegisterByType().")]
		public static void RegisterType(string scriptName, Type type)
		{
			RegisterType(scriptName, type, "");
		}

		[Obsolete("Use object way and call to RegisterByType().")]
		public static void RegisterType(string scriptName, Type type, string plugInName)
		{
			// With a manager present the type goes straight into its cache; otherwise it waits in
			// the static queue for the next constructor.
			ScriptManager manager = GetFirstScriptManager();
			if (manager != null)
				manager.RegisterByType(scriptName, type, plugInName);
			else
				AddRegisterType(scriptName, type, plugInName);
		}

		/// <summary>
		/// Unregister a type
		/// </summary>
		/// <param name="scriptName">The script name</param>
		/// <param name="type">The type</param>
		[Obsolete("Use object way and call to UnregisterByType().")]
		public static void UnregisterType(string scriptName, Type type)
		{
			// With no manager this does nothing, and queued rows are not removed.
			ScriptManager manager = GetFirstScriptManager();
			if (manager != null)
				manager.UnregisterByType(scriptName, type);
		}

		public static ScriptObject CreateObjectFromScript(CYDETOR.Data.DBSetting dbSetting, string typeName, ScriptLanguage language, string script)
		{
			return GetOrCreate(dbSetting).CreateObjectFromScript(typeName, language, script);
		}

		public static ScriptObject CreateObject(CYDETOR.Data.DBSetting dbSetting, string scriptName)
		{
			return GetOrCreate(dbSetting).CreateObject(scriptName);
		}

		public void RegisterByType(string scriptName, Type type)
		{
			RegisterByType(scriptName, type, "");
		}

		/// <summary>
		/// Register a type, can be used to create ScriptObject
		/// </summary>
		/// <param name="scriptName">The script name, similar as the name you use CreateObject method</param>
		/// <param name="type">The type</param>
		public void RegisterByType(string scriptName, Type type, string plugInName)
		{
			RegisterByType(scriptName, type, plugInName, IsInternalScriptEnabled());
		}

		/// <summary>
		/// Creates a placeholder entry when needed. Types are appended without a duplicate check,
		/// so registering one type twice yields two instances per object, and PlugInName and
		/// IsInternalScript take the latest call's values.
		/// </summary>
		void RegisterByType(string scriptName, Type type, string plugInName, bool isInternalScript)
		{
			if (scriptName == null)
				throw new ArgumentNullException("scriptName");
			if (type == null)
				throw new ArgumentNullException("type");
			lock (this)
			{
				if (!myAssemblies.ContainsKey(scriptName))
					myAssemblies.Add(scriptName, new AsmEntry(null, -1));
				AsmEntry entry = (AsmEntry)myAssemblies[scriptName];
				entry.OtherTypes.Add(type);
				entry.PlugInName = plugInName;
				entry.IsInternalScript = isInternalScript;
			}
		}

		/// <summary>
		/// Unregister a type
		/// </summary>
		/// <param name="scriptName">The script name</param>
		/// <param name="type">The type</param>
		public void UnregisterByType(string scriptName, Type type)
		{
			if (scriptName == null)
				throw new ArgumentNullException("scriptName");
			if (type == null)
				throw new ArgumentNullException("type");
			lock (this)
			{
				if (myAssemblies.ContainsKey(scriptName))
					((AsmEntry)myAssemblies[scriptName]).OtherTypes.Remove(type);
			}
		}

		/// <summary>
		/// Create Script Object from source
		/// </summary>
		/// <param name="script">Script codes, includes using statement</param>
		public ScriptObject CreateObjectFromScript(string typeName, ScriptLanguage language, string script)
		{
			return CreateObjectFromScript(typeName, language, script, "");
		}

		/// <summary>
		/// Always compiles the given source, ignoring the cache and the license check. On success
		/// the new class replaces ClassType while LastUpdate is kept; on failure the registered
		/// types are still instantiated and the compile error is flagged on the result.
		/// </summary>
		public ScriptObject CreateObjectFromScript(string typeName, ScriptLanguage language, string script, string plugInName)
		{
			bool assemblyCompileError = false;

			ArrayList instances = new ArrayList();
			lock (this)
			{
				AsmEntry entry = (AsmEntry)myAssemblies[typeName];

				Scripting.Data.ScriptDA scriptDA = Scripting.Data.ScriptDA.Create(myDBSetting);

				System.CodeDom.Compiler.CompilerResults result = CompileScript(typeName, language, script);

				if (!result.Errors.HasErrors) // warnings (such as CS1685 from the facade assemblies beside the program) do not stop a script
				{
					// The first exported type of the compiled assembly is taken as the script
					// class.
					Type assemblyType = result.CompiledAssembly.GetExportedTypes()[0];
					if (entry != null)
						entry.ClassType = assemblyType;
					else
					{
						entry = new AsmEntry(assemblyType, 0);
						myAssemblies.Add(typeName, entry);
					}
					instances.Add(assemblyType);
				}
				else
				{
					assemblyCompileError = true;
				}

				if (entry != null && entry.OtherTypes.Count > 0)
					instances.AddRange(entry.OtherTypes);
			}

			if (instances.Count == 0)
				return new ScriptObject(typeName, null, assemblyCompileError, plugInName);
			else
			{
				// Instances are created outside the lock; each Type is replaced in place by a new
				// object from its parameterless constructor, and a type without one throws here.
				for (int i = 0; i < instances.Count; i++)
					instances[i] = Activator.CreateInstance((Type)instances[i]);
				return new ScriptObject(typeName, instances, assemblyCompileError, plugInName);
			}
		}

		/// <summary>
		/// Create Script Object
		/// </summary>
		public ScriptObject CreateObject(string scriptName)
		{
			if (scriptName == null)
				throw new ArgumentNullException("scriptName");
			bool assemblyCompileError = false;
			List<Type> instances = new List<Type>();
			string plugInName = "";
			lock (this)
			{
				AsmEntry entry = (AsmEntry)myAssemblies[scriptName];

				Scripting.Data.ScriptDA scriptDA = Scripting.Data.ScriptDA.Create(myDBSetting);

				bool mustRecompileScript = false;
				if (entry != null)
				{
					//Retrieve from memory
					plugInName = entry.PlugInName;
					if (!entry.IsInternalScript)
						if (!CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.Scripting.Has)
							return new ScriptObject(scriptName, null, false, "");
					// Example: cached LastUpdate 5 and the database reports 7, so the script is
					// recompiled and the entry takes the script's LastUpdate.
					mustRecompileScript = (entry.LastUpdate != scriptDA.GetLastUpdate(scriptName));
				}
				if (entry == null || mustRecompileScript)
				{
					//Find from database and compile and add to memory
					if (!CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.Scripting.Has)
						return new ScriptObject(scriptName, null, false, "");
					ScriptList list = new ScriptList(myDBSetting);
					Script script = list.GetScript(scriptName);
					// When the database has no script of this name, only registered types are
					// used; with no entry either, the result carries no instances.
					if (script != null)
					{
						System.CodeDom.Compiler.CompilerResults result = CompileScript(scriptName, script.Language, script.Codes);

						if (!result.Errors.HasErrors)
						{
							Type assemblyType = result.CompiledAssembly.GetExportedTypes()[0];
							if (entry != null)
							{
								entry.ClassType = assemblyType;
								entry.LastUpdate = script.LastUpdate;
							}
							else
							{
								entry = new AsmEntry(assemblyType, script.LastUpdate);
								myAssemblies.Add(scriptName, entry);
							}
							instances.Add(assemblyType);
						}
						else
						{
							// ClassType and LastUpdate stay unchanged, so a stale entry still
							// mismatches and the next call tries to compile again.
							assemblyCompileError = true;
						}
					}
					if (entry != null && entry.OtherTypes.Count > 0)
						instances.AddRange(entry.OtherTypes);
				}
				else
				{
					// ClassType is null for entries that hold only registered types.
					if (entry.ClassType != null)
						instances.Add(entry.ClassType);
					if (entry.OtherTypes.Count > 0)
						instances.AddRange(entry.OtherTypes);
				}
			}

			if (instances.Count == 0)
				return new ScriptObject(scriptName, null, assemblyCompileError, plugInName);
			else
			{
				ArrayList realInstances = new ArrayList();
				for (int i = 0; i < instances.Count; i++)
					realInstances.Add(Activator.CreateInstance(instances[i]));
				return new ScriptObject(scriptName, realInstances, assemblyCompileError, plugInName);
			}
		}

		/// <summary>
		/// Compiles a script as a class named typeName: its leading using lines become imports
		/// (besides System, System.Data and System.Collections), the rest the members of the class,
		/// in namespace CYDETOR.TelroNex.UserScripts.
		/// </summary>
		internal static CompilerResults CompileScript(string typeName, ScriptLanguage language, string script)
		{
			List<string> usings = new List<string>();
			string codes = "";

			ParseScript(script, usings, out codes);

			System.CodeDom.CodeCompileUnit unit = new System.CodeDom.CodeCompileUnit();

			System.CodeDom.CodeNamespace ns = new System.CodeDom.CodeNamespace("CYDETOR.TelroNex.UserScripts");
			unit.Namespaces.Add(ns);

			ns.Imports.Add(new System.CodeDom.CodeNamespaceImport("System"));
			ns.Imports.Add(new System.CodeDom.CodeNamespaceImport("System.Data"));
			ns.Imports.Add(new System.CodeDom.CodeNamespaceImport("System.Collections"));

			foreach (string u in usings)
				ns.Imports.Add(new System.CodeDom.CodeNamespaceImport(u));

			System.CodeDom.CodeTypeDeclaration type = new System.CodeDom.CodeTypeDeclaration(typeName);
			ns.Types.Add(type);
			// The remaining code goes in verbatim as one snippet member, so it must consist of
			// declarations valid inside a class body.
			type.Members.Add(new System.CodeDom.CodeSnippetTypeMember(codes));

			System.CodeDom.Compiler.CodeDomProvider codeProvider = null;
			// Any language other than CS is compiled as Visual Basic.
			if (language == ScriptLanguage.CS)
				codeProvider = new Microsoft.CSharp.CSharpCodeProvider();
			else
				codeProvider = new Microsoft.VisualBasic.VBCodeProvider();
			return CYDETOR.Misc.CodeDomHelper.CompileCode(unit, codeProvider, (string[])null);
		}

		/// <summary>
		/// Walks lines from the top, skipping blank ones, and takes each leading "using X;" line as
		/// import X, blanking it; the first other line ends the scan. Example: "using
		/// System.Text;\nusing Foo ;\npublic int A;" gives usings System.Text and Foo and codes
		/// "public int A;".
		/// </summary>
		static void ParseScript(string script, List<string> usings, out string codes)
		{
			string[] lines = script.Split(new char[] { '\n' });
			for (int i = 0; i < lines.Length; i++)
			{
				string code = lines[i].Trim();
				if (code.Length == 0)
					continue;

				if (code.StartsWith("using"))
				{
					int startIndex = code.IndexOf("using") + 5;
					// Text between the keyword and the last semicolon; for "using Foo ;" that is
					// 10 - 5 = 5 characters, " Foo ", trimmed to Foo.
					int length = code.LastIndexOf(';') - startIndex;
					// A using line with no semicolon after the keyword, such as a bare "using"
					// (length -1 - 5 = -6), is left in place and passes into the class body.
					if (length <= 0)
						break; //Must break, else "A namespace can only directly contains using directives, namespaces, and type definitions." in .NET Compiler
					usings.Add(code.Substring(startIndex, length).Trim());
					lines[i] = "";
				}
				else
					break;
			}

			// The blanked using lines all lead the text, so TrimStart removes them and any blank
			// lines between them; later lines keep their original untrimmed text.
			codes = String.Join("\n", lines).TrimStart();
		}
	}
}
