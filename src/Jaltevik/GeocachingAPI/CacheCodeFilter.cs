/*
 * A search filter that selects geocaches by their cache code strings, serialized as one of the
 * XmlInclude subtypes of BaseGeocacheFilter.
 */
using System.Xml.Serialization;

namespace Jaltevik.GeocachingAPI
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    public partial class CacheCodeFilter : BaseGeocacheFilter {

        /// <summary>
        /// A null array is sent as a nil element. Each code is written as an item element in the
        /// arrays namespace.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays")]
        public string[] CacheCodes;
    }
}
