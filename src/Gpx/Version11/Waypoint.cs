using System.Xml.Serialization;

namespace Gpx.Version11
{
    /// <summary>
    /// Maps the GPX "wptType"; latitude and longitude are attributes, as in Point.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute("wptType")]
    public class Waypoint {

        [System.Xml.Serialization.XmlAttributeAttribute("lat")]
        public double Latitude;

        [System.Xml.Serialization.XmlAttributeAttribute("lon")]
        public double Longitude;
    }
}
