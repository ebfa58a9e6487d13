/*
 * A BaseGeocacheFilter subtype that restricts a search to the rectangle spanned by two LatLngPoint
 * corners.
 */
using System.Xml.Serialization;

namespace Jaltevik.GeocachingAPI
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    public partial class ViewportFilter : BaseGeocacheFilter {
        /// <summary>
        /// Either corner may be null, and it is then written as a nil element instead of being
        /// omitted.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public LatLngPoint BottomRight;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public LatLngPoint TopLeft;
    }
}
