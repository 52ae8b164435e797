namespace CYDETOR.Application
{
	/// <summary>
	/// This delegate allows to calculate column values before saving changes.
	/// </summary>
	/// <param name="row">Row object</param>
	/// <param name="columnChanged">column value has changed</param>
	public delegate void FillRowValueDelegate(System.Data.DataRow row, string[] columnChanged);
}
