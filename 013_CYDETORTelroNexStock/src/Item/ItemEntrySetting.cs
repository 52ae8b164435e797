using System;

namespace CYDETOR.TelroNex.Stock.Item
{
	/// <summary>
	/// Same layout as AllItemEntrySetting but a separate type, so the two screens keep their own
	/// saved settings.
	/// </summary>
	[Serializable]
	public struct ItemEntrySetting
	{
		public int SizeMode; //Use int instead of enum to prevent serialization problem if enum alter in Framework Upgrade
        public int Alignment; //Use int instead of enum to prevent serialization problem if enum alter in Framework Upgrade
		public bool Maximize;
	}
}
