using System;
using System.Collections;
using System.Reflection;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.Scripting
{
	/// <summary>
	/// The instances behind one script name, made by ScriptManager: the user's compiled script
	/// first, then the types plug-ins registered under the same name. RunMethod calls a method on
	/// every instance that has it; a script without that method, or no script at all, is simply
	/// skipped, so callers can run their hooks unconditionally.
	/// </summary>
	public class ScriptObject
	{
		/// <summary>
		/// When true (the default), an exception thrown inside a script method reaches the caller
		/// as a ScriptException. When false the error is shown to the user and RunMethod returns
		/// null.
		/// </summary>
		public static bool ThrowScriptErrorException = true;

		private readonly string myName;
		private readonly ArrayList myInstances;
		private readonly bool myAssemblyCompileError;
		private readonly string myPlugInName;

		public ScriptObject(string name, ArrayList instances, bool assemblyCompileError, string plugInName)
		{
			myName = name;
			myInstances = instances ?? new ArrayList();
			myAssemblyCompileError = assemblyCompileError;
			myPlugInName = plugInName ?? "";
		}

		public string Name
		{
			get { return myName; }
		}

		public string PlugInName
		{
			get { return myPlugInName; }
		}

		/// <summary>
		/// True when the user's script did not compile; the registered types still run.
		/// </summary>
		public bool AssemblyCompileError
		{
			get { return myAssemblyCompileError; }
		}

		/// <summary>
		/// False when there is neither a compiled script nor a registered type.
		/// </summary>
		public bool HasInstance
		{
			get { return myInstances.Count > 0; }
		}

		/// <summary>
		/// As below; with throwScriptError false a failing script's error is shown instead of thrown
		/// (the quotation's BeforeSave hook), whatever ThrowScriptErrorException says.
		/// </summary>
		public object RunMethod(string methodName, bool throwScriptError, Type[] types, params object[] args)
		{
			bool previous = ThrowScriptErrorException;
			ThrowScriptErrorException = previous && throwScriptError;
			try
			{
				return RunMethod(methodName, types, args);
			}
			finally
			{
				ThrowScriptErrorException = previous;
			}
		}

		/// <summary>
		/// Calls the public method of that name and parameter types on each instance that has one,
		/// in order. Returns the result of the first instance that has the method; null when none
		/// has it.
		/// </summary>
		public object RunMethod(string methodName, Type[] types, params object[] args)
		{
			if (methodName == null) throw new ArgumentNullException("methodName");
			if (types == null) types = Type.EmptyTypes;

			object result = null;
			bool found = false;
			foreach (object instance in myInstances)
			{
				if (instance == null)
					continue;
				MethodInfo method = instance.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, types, null);
				if (method == null)
					continue;
				object value;
				try
				{
					value = method.Invoke(method.IsStatic ? null : instance, args);
				}
				catch (TargetInvocationException ex)
				{
					Exception inner = ex.InnerException ?? ex;
					string message = "Script " + myName + "." + methodName + ": " + inner.Message;
					if (ThrowScriptErrorException)
						throw new ScriptException(message, inner);
					AppMessage.ShowErrorMessage(message);
					return null;
				}
				if (!found)
				{
					result = value;
					found = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Gives each instance the value through its public field or writable property of that
		/// name, where it has one.
		/// </summary>
		public void RegisterVariableToScript(string name, object value)
		{
			if (name == null) throw new ArgumentNullException("name");
			foreach (object instance in myInstances)
			{
				if (instance == null)
					continue;
				Type type = instance.GetType();
				FieldInfo field = type.GetField(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
				if (field != null && !field.IsInitOnly && (value == null || field.FieldType.IsInstanceOfType(value)))
				{
					field.SetValue(field.IsStatic ? null : instance, value);
					continue;
				}
				PropertyInfo property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
				if (property != null && property.CanWrite && property.GetIndexParameters().Length == 0
					&& (value == null || property.PropertyType.IsInstanceOfType(value)))
				{
					property.SetValue(property.GetSetMethod().IsStatic ? null : instance, value, null);
				}
			}
		}
	}
}
