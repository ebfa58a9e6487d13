/*
 * Maps a bounding box to XML for System.Xml.Serialization, writing each of the four corner
 * coordinates as an attribute of the boundsType element rather than as a child element.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Gpx.Version11
{
    [System.Xml.Serialization.XmlTypeAttribute("boundsType")]
    public class Bounds {
        
        [System.Xml.Serialization.XmlAttributeAttribute("minlat")]
        public double MinLatitude;
        
        [System.Xml.Serialization.XmlAttributeAttribute("minlon")]
        public double MinLongitude;
        
        [System.Xml.Serialization.XmlAttributeAttribute("maxlat")]
        public double MaxLatitude;
        
        [System.Xml.Serialization.XmlAttributeAttribute("maxlon")]
        public double MaxLongitude;
    }
}
