using System;
using System.Collections.Generic;
using System.Reflection;

namespace CYDETOR.Localization
{
	/// <summary>
	/// Marks an enum whose members are ids of localizable strings.
	/// </summary>
	[AttributeUsage(AttributeTargets.Enum)]
	public class LocalizableStringAttribute : Attribute
	{
	}

	/// <summary>
	/// The text of a string id when no translation replaces it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class DefaultStringAttribute : Attribute
	{
		private string myText;

		public DefaultStringAttribute(string text)
		{
			myText = text;
		}

		public string Text
		{
			get { return myText; }
		}
	}

	/// <summary>
	/// Gives the text of a string id: the DefaultString of its enum member, with the {0}, {1}...
	/// arguments formatted in. An id with no DefaultString gives its own name.
	/// </summary>
	public static class Localizer
	{
		/// <summary>
		/// The same text as GetString: the name 012's stock UOM conversion entry (and 027's A/R
		/// payment listing) call it by, as <c>StringId.Member.Text(args)</c>.
		/// </summary>
		public static string Text(this Enum id, params object[] args)
		{
			return GetString(id, args);
		}

		public static string GetString(this Enum id, params object[] args)
		{
			string text = id.ToString();
			DefaultStringAttribute attr = null;
			FieldInfo field = id.GetType().GetField(text, BindingFlags.Public | BindingFlags.Static);
			if (field != null)
				attr = (DefaultStringAttribute)Attribute.GetCustomAttribute(field, typeof(DefaultStringAttribute));
			// An enum may give a member other names (aliases of the same value) and ToString can
			// return any of them: then the text is that of the name carrying a DefaultString.
			if (attr == null)
			{
				foreach (FieldInfo other in id.GetType().GetFields(BindingFlags.Public | BindingFlags.Static))
				{
					if (id.Equals(other.GetValue(null)))
					{
						attr = (DefaultStringAttribute)Attribute.GetCustomAttribute(other, typeof(DefaultStringAttribute));
						if (attr != null)
							break;
					}
				}
			}
			if (attr != null)
				text = attr.Text;
			if (args != null && args.Length > 0)
				text = string.Format(text, args);
			return text;
		}

		/// <summary>
		/// The text of each member of the enum, in the order of their values.
		/// </summary>
		public static string[] GetEnumStrings(Type enumType)
		{
			return GetEnumStringsWithExclude(enumType);
		}

		/// <summary>
		/// As GetEnumStrings, leaving out the members given.
		/// </summary>
		public static string[] GetEnumStringsWithExclude(Type enumType, params Enum[] excludes)
		{
			List<string> result = new List<string>();
			List<Enum> seen = new List<Enum>();
			foreach (Enum value in Enum.GetValues(enumType))
			{
				// An alias repeats its member's value: each value is listed once.
				if (Array.IndexOf(excludes, value) < 0 && !seen.Contains(value))
				{
					seen.Add(value);
					result.Add(GetString(value));
				}
			}
			return result.ToArray();
		}
	}
}
