/*
 * Maps an email address to XML as two attributes, id and domain, held as separate strings.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Gpx.Version11
{
    [System.Xml.Serialization.XmlTypeAttribute("emailType")]
    public class Email {
        
        [System.Xml.Serialization.XmlAttributeAttribute("id")]
        public string Id;
        
        [System.Xml.Serialization.XmlAttributeAttribute("domain")]
        public string Domain;
    }
}
