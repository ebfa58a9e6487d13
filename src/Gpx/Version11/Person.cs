/*
 * Maps a person to XML as a name element and a nested email element; XmlSerializer omits either
 * when null.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Gpx.Version11
{
    [System.Xml.Serialization.XmlTypeAttribute("personType")]
    public class Person {
        
        [System.Xml.Serialization.XmlElementAttribute("name")]
        public string Name;
        
        [System.Xml.Serialization.XmlElementAttribute("email")]
        public Email Email;
    }
}
