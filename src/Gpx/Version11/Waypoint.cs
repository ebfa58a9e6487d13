using System.Xml.Serialization;

namespace Gpx.Version11
{
    /// <summary>
    /// Maps the GPX "wptType"; latitude and longitude are attributes, as in Point.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute("wptType")]
    public class Waypoint {

        [System.Xml.Serialization.XmlAttributeAttribute("lat", DataType="latitudeType")]
        public double Latitude;

        [System.Xml.Serialization.XmlAttributeAttribute("lon", DataType="longitudeType")]
        public double Longitude;
    }
}
