namespace CYDETOR.Data
{
	/// <summary>
	/// Call before open database connection
	/// </summary>
	public delegate void BeforeOpenConnectionEventHandler(DBSetting dbSetting);
}
