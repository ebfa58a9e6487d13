/*
 * Holds one extra waypoint of a geocache as a bare field set that XmlSerializer maps to and from
 * elements in the Live/data namespace; it has no behaviour of its own. Geocache carries these in
 * its AdditionalWaypoints array, whose items are qualified with this same namespace. Every
 * value-type field is paired with an XmlIgnore'd ...Specified flag that decides whether its
 * element is written at all.
 */
namespace Jaltevik.GeocachingAPI {
    using System.Xml.Serialization;

    /// <summary>
    /// DebuggerStepThrough makes the debugger step over this type, and DesignerCategory("code")
    /// keeps designers opening it as code; neither changes the XML.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.geocaching.com/Geocaching.Live/data", IncludeInSchema=true)]
    public class AdditionalWaypoint {
        
        /// <summary>
        /// IsNullable=true makes a null string go out as an element carrying xsi:nil="true" instead
        /// of being left out, so the element appears either way.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Code;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Comment;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Description;
        
        /// <summary>
        /// Without IsNullable, a null GUID writes no element at all, unlike the neighbouring
        /// strings that emit xsi:nil.
        /// </summary>
        public string GUID;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GeocacheCode;
        
        /// <summary>
        /// With both IsNullable and LatitudeSpecified there are three outcomes: flag false omits
        /// the element, flag true with null writes xsi:nil, flag true with a value writes the
        /// number; assigning a value without setting the flag drops it silently.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> Latitude;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LatitudeSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> Longitude;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LongitudeSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Name;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Type;
        
        /// <summary>
        /// A DateTime can't be null, so UTCEnteredDateSpecified alone decides whether it is sent;
        /// XmlSerializer sets the flag to true when it reads the element.
        /// </summary>
        public System.DateTime UTCEnteredDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UTCEnteredDateSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Url;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UrlName;
        
        public int WptTypeID;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WptTypeIDSpecified;
    }
}
