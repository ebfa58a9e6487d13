/*
 * Request that searches for souvenirs by a public GUID string. It passes along the IDs already
 * held, which sit in the same int form as Souvenir.SouvenirID.
 */
using System.Xml.Serialization;

namespace Jaltevik.GeocachingAPI
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.geocaching.com/Geocaching.Live/data")]
    public partial class SearchForSouvenirsByPublicGuidRequest {

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string AccessToken;

        /// <summary>
        /// This field has no IsNullable attribute, so a null PublicGuid is left out of the request
        /// rather than sent as nil.
        /// </summary>
        public string PublicGuid;

        /// <summary>
        /// A null array is written as a nil element, and each int ID becomes an item in the arrays
        /// namespace.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        public int[] ExistingSouvenirIDs;
    }
}
