/*
 * Carries the reply to a request for geocache types: a status plus the list of types, both mapped
 * by XmlSerializer in the Live/data namespace.
 */
namespace Jaltevik.GeocachingAPI {
    using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.geocaching.com/Geocaching.Live/data", IncludeInSchema=true)]
    public class GetGeocacheTypesResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public StatusResponse Status;
        
        /// <summary>
        /// The wrapper sits in this type's namespace, but each GeocacheType item is qualified with
        /// the data-contract namespace that Geocache uses, so items under any other namespace are
        /// not recognised.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types" +
            "")]
        public GeocacheType[] GeocacheTypes;
    }
}
