using System.Xml.Serialization;

namespace Jaltevik.GeocachingAPI
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ViewportFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GeocacheExclusionsFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FavoritePointsFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NotHiddenByUsersFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GeocacheContainerSizeFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GeocacheTypeFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CacheCodeFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GeocacheNameFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TerrainFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BookmarksExcludeFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NotFoundByUsersFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TrackableCountFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HiddenByUsersFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DifficultyFilter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PointRadiusFilter))]
    public partial class BaseGeocacheFilter {
    }
}
