/*
 * A BaseGeocacheFilter subtype that filters a search by a single geocache name string.
 */
using System.Xml.Serialization;

namespace Jaltevik.GeocachingAPI
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    public partial class GeocacheNameFilter : BaseGeocacheFilter {

        /// <summary>
        /// A null name is written as a nil element rather than left out.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string GeocacheName;
    }
}
