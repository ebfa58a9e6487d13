using System;
using System.Xml;
using System.Xml.Serialization;

namespace Gpx.Version11
{
    [System.Xml.Serialization.XmlTypeAttribute("copyrightType")]
    public class Copyright {
        
        [System.Xml.Serialization.XmlAttributeAttribute("author")]
        public string Author;
        
        [System.Xml.Serialization.XmlElementAttribute("year", DataType="gYear")]
        public string Year;
        
        [System.Xml.Serialization.XmlElementAttribute("license", DataType="anyURI")]
        public string License;

        public Copyright() {
            // Defaults Year to the current local year, formatted with invariant culture so the
            // digits don't vary by locale.
            this.Year = DateTime.Now.Year.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
