/*
 * Four account display modes are valued by position, from Main 0 through Leaf 3.
 */
namespace CYDETOR.TelroNex.ConsolidateFR.Model
{
	public enum ShowAccountMode
	{
		Main,
		Sub,
		Both,
		Leaf
	};
}
