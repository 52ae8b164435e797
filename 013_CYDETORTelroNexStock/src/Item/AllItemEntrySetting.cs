using System;

namespace CYDETOR.TelroNex.Stock.Item
{
	/// <summary>
	/// Serializable so the saved window layout can be read back; field order and types should stay
	/// fixed or saved settings may not load.
	/// </summary>
	[Serializable]
	public struct AllItemEntrySetting
	{
		/// <summary>
		/// SizeMode holds an image size mode value as an int; the comment names the reason.
		/// </summary>
		public int SizeMode; //Use int instead of enum to prevent serialization problem if enum alter in Framework Upgrade
        public int Alignment; //Use int instead of enum to prevent serialization problem if enum alter in Framework Upgrade
		/// <summary>
		/// True when the window should reopen maximized.
		/// </summary>
		public bool Maximize;
	}
}
