/*
 * Serializable settings holder whose one public flag defaults to false.
 */
namespace CYDETOR.TelroNex.Stock.ItemPackage
{
	using System;

	[Serializable()]
	public class ItemPackageSetting
	{
		public bool CheckKeepAfterSave = false;
	}

}
