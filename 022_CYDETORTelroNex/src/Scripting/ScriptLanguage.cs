/*
 * Two script language choices, numbered implicitly: CS is 0 and VB is 1.
 */
namespace CYDETOR.TelroNex.Scripting
{
	public enum ScriptLanguage
	{
		CS,
		VB
	}
}
