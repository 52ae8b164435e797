// Stand-in for DevExpress SerializableAppearanceObject: an appearance the designer writes into editor buttons.
namespace DevExpress.Utils
{
    public class SerializableAppearanceObject : AppearanceObject
    {
    }
}
