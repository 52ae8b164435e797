// Stand-in for DevExpress SerializableAppearanceObject: an appearance the designer stores, e.g. an editor button's.
namespace DevExpress.Utils
{
    public class SerializableAppearanceObject : AppearanceObject
    {
    }
}
