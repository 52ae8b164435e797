namespace CYDETOR.Data
{
	/// <summary>
	/// Base of the registry IDs. A subclass overrides Init to set myID, the fixed RegID of its
	/// setting or counter, and myDefaultValue, the value read while the database holds no row for
	/// that ID (and the value a counter starts from). NewValue is what DBRegistry.SetValue writes.
	/// </summary>
	public abstract class BaseRegistryID : IRegistryID
	{
		/// <summary>
		/// RegID of this setting in the Registry table; set by Init.
		/// </summary>
		protected int myID;

		/// <summary>
		/// Value used while the Registry table has no row for myID; set by Init.
		/// </summary>
		protected object myDefaultValue;

		/// <summary>
		/// Value to be written by DBRegistry.SetValue.
		/// </summary>
		protected object myNewValue;

		/// <summary>
		/// Calls Init, so ID and DefaultValue are set once the object is built.
		/// </summary>
		protected BaseRegistryID()
		{
			Init();
		}

		/// <summary>
		/// Sets myID and myDefaultValue. It runs from the base constructor, before the
		/// subclass's own constructor body, so it must not use the subclass's fields.
		/// </summary>
		protected abstract void Init();

		/// <summary>
		/// RegID of this setting in the Registry table.
		/// </summary>
		public int ID
		{
			get { return myID; }
		}

		/// <summary>
		/// Value read while the database holds no row for ID; a counter starts from it.
		/// </summary>
		public object DefaultValue
		{
			get { return myDefaultValue; }
		}

		/// <summary>
		/// Value written by DBRegistry.SetValue(IRegistryID). It is null until set.
		/// </summary>
		public object NewValue
		{
			get { return myNewValue; }
			set { myNewValue = value; }
		}
	}
}
