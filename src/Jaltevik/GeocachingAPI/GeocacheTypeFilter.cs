/*
 * A BaseGeocacheFilter subtype that limits a search to the given geocache type IDs.
 */
using System.Xml.Serialization;

namespace Jaltevik.GeocachingAPI
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    public partial class GeocacheTypeFilter : BaseGeocacheFilter {

        /// <summary>
        /// The long IDs are written as item elements in the arrays namespace, and a null array
        /// becomes a nil element.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        public long[] GeocacheTypeIds;
    }
}
