namespace CYDETOR.Data
{
	/// <summary>
	/// Transaction option
	/// </summary>
	public enum TransactionOption
	{
		/// <summary>
		/// Does not use transaction
		/// </summary>
		Disabled,

		/// <summary>
		/// The Framework will create a transaction for you.
		/// </summary>
		Required,

		/// <summary>
		/// The transaction would be supported during execute sql statements.
		/// </summary>
		Supported,

		/// <summary>
		/// A new transaction is always started, on its own connection.
		/// </summary>
		RequiresNew
	}
}
