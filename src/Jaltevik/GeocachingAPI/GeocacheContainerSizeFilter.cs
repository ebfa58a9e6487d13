/*
 * A BaseGeocacheFilter subtype that restricts a search to a set of container size IDs.
 */
using System.Xml.Serialization;

namespace Jaltevik.GeocachingAPI
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    public partial class GeocacheContainerSizeFilter : BaseGeocacheFilter {

        /// <summary>
        /// IDs are long values written as item elements in the arrays namespace. A null array
        /// becomes a nil element.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        public long[] GeocacheContainerSizeIds;
    }
}
