using System;
using System.Collections;
using System.Globalization;
using System.Xml.Serialization;

namespace CYDETOR.TelroNex.GL.FinancialReport.Model
{
	/// <summary>
	/// A collection in which embedded objects have to support Name property and unique names.
	/// </summary>
	[Serializable]
	public class UniqueCollection : CollectionBase
	{
		/// <summary>
		/// Occurs after the items in the collection are removed.
		/// </summary>
		public event EventHandler ItemsRemoved;

		/// <summary>
		/// Gets/sets the item at the specified index.
		/// </summary>
		public object this[int index]
		{
			get { return List[index]; }
			// Replacing by index goes through OnSet, not OnInsert, so neither duplicates nor
			// ParentCollection are handled here.
			set { List[index] = value; }
		}

		/// <summary>
		/// Gets the item with the specified name.
		/// </summary>
		public object this[string name]
		{
			get
			{
				foreach (object obj in List)
				{
					string objName = (string)obj.GetType().GetProperty("Name").GetValue(obj, null);
					// Lookup ignores case using invariant rules, so "Total" and "TOTAL" are the
					// same item.
					if (String.Compare(name, objName, true, CultureInfo.InvariantCulture) == 0)
						return obj;
				}
				return null;
			}
		}

		/// <summary>
		/// Items are found by reflection, so every stored type needs a string Name and a settable
		/// ParentCollection property.
		/// </summary>
		protected override void OnInsert(int index, object value)
		{
			if (value == null)
				throw new ArgumentNullException("value");
			// The duplicate test runs before the item joins the list, so it compares only against
			// existing items.
			string name = (string)value.GetType().GetProperty("Name").GetValue(value, null);
			if (this.IsNameExist(name))
				throw new InvalidOperationException("Duplicate name: " + name);
			// Links the item to this collection so later renames through its Name setter are
			// checked against its siblings.
			value.GetType().GetProperty("ParentCollection").SetValue(value, this, null);
			base.OnInsert (index, value);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete (index, value);
			// Raised after removal is complete, so handlers already see the shortened list.
			if (ItemsRemoved != null)
				ItemsRemoved(this, EventArgs.Empty);
		}

		protected override void OnClearComplete()
		{
			base.OnClearComplete();
			if (ItemsRemoved != null)
				ItemsRemoved(this, EventArgs.Empty);
		}

		/// <summary>
		/// Adds an item to the end of the collection.
		/// </summary>
		public int Add(object value)
		{
			return List.Add(value);
		}

		/// <summary>
		/// Determines whether the collection contains the specified item.
		/// </summary>
		public bool Contains(object value)
		{
			return List.Contains(value);
		}

		/// <summary>
		/// Determines the index of the specified item.
		/// </summary>
		public int IndexOf(object value)
		{
			return List.IndexOf(value);
		}

		/// <summary>
		/// Inserts an item at the specified index.
		/// </summary>
		public void Insert(int index, object value)
		{
			List.Insert(index, value);
		}

		/// <summary>
		/// Removes an item from the collection.
		/// </summary>
		public void Remove(object value)
		{
			List.Remove(value);
		}

		/// <summary>
		/// Gets the names of objects stored in the collection, in string array.
		/// </summary>
		public string[] GetNames()
		{
			ArrayList result = new ArrayList();
			foreach (object obj in List)
				result.Add(obj.GetType().GetProperty("Name").GetValue(obj, null));
			// The cast to string[] requires every Name to be a string.
			return (string[])result.ToArray(typeof(string));
		}

		/// <summary>
		/// Determines whether the specified name exits in the collection.
		/// </summary>
		public bool IsNameExist(string name)
		{
			foreach (object obj in List)
			{
				string objName = (string)obj.GetType().GetProperty("Name").GetValue(obj, null);
				if (String.Compare(name, objName, true, CultureInfo.InvariantCulture) == 0)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Determines whether the specified is a valid name that can be assigned to objects stored in the collection.
		/// </summary>
		public static bool IsValidName(string name)
		{
			// A null name is an error, not just invalid; an empty name is invalid.
			if (name == null)
				throw new ArgumentNullException("name");
			if (name.Length == 0)
				return false;
			// Names must start with a letter and contain only letters or digits, so "A1" is valid
			// but "1A" or "A_1" is not.
			if (!Char.IsLetter(name[0]))
				return false;
			for (int i=0; i<name.Length; i++)
				if (!Char.IsLetterOrDigit(name, i))
					return false;
			return true;
		}
	}
}
