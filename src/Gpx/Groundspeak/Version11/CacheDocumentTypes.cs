using System;
using System.Xml.Serialization;

namespace Gpx.Groundspeak.Version11
{
    /// <summary>
    /// An owner or finder: the account id as attribute and the name as text
    /// </summary>
    public class Cacher
    {
        [XmlAttribute(AttributeName = "id", Namespace = "http://www.groundspeak.com/cache/1/0/1", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public long Id;

        [XmlText]
        public string Name;
    }

    /// <summary>
    /// A cache attribute: its id, whether it is included, and its name as text
    /// </summary>
    public class Attribute
    {
        [XmlAttribute(AttributeName = "id", Namespace = "http://www.groundspeak.com/cache/1/0/1", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public int Id;

        [XmlAttribute(AttributeName = "inc", Namespace = "http://www.groundspeak.com/cache/1/0/1", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public int Inc;

        [XmlText]
        public string Name;
    }

    /// <summary>
    /// The text of a log and whether it is encoded
    /// </summary>
    public class LogText
    {
        [XmlAttribute(AttributeName = "encoded", Namespace = "http://www.groundspeak.com/cache/1/0/1", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public Boolean Encoded;

        [XmlText]
        public string Text;
    }

    /// <summary>
    /// The coordinates a log gives
    /// </summary>
    public class Waypoint
    {
        [XmlAttribute(AttributeName = "lat", Namespace = "http://www.groundspeak.com/cache/1/0/1", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public double Latitude;

        [XmlAttribute(AttributeName = "lon", Namespace = "http://www.groundspeak.com/cache/1/0/1", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public double Longitude;
    }
}
