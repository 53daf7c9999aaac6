// Stand-in for the ESRI.ArcGIS.Mobile map SDK, which can't be had and is not rebuilt: plain types
// that the host hands to an extension.
namespace ESRI.ArcGIS.Mobile
{
    public class MobileCache
    {
    }
}

namespace ESRI.ArcGIS.Mobile.WinForms
{
    public class Map
    {
    }
}

namespace ESRI.ArcGIS.Mobile.FeatureCaching
{
    public class FeatureDataRow
    {
    }
}
