/*
 * Maps a timed coordinate, and an ordered list of them, to XML; PointSequence writes each Point as
 * a repeated pt element.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace Gpx.Version11
{
    [System.Xml.Serialization.XmlTypeAttribute("ptType")]
    public class Point {
        
        [System.Xml.Serialization.XmlAttributeAttribute("lat")]
        public double Latitude;
        
        [System.Xml.Serialization.XmlAttributeAttribute("lon")]
        public double Longitude;
        
        [System.Xml.Serialization.XmlElementAttribute("time")]
        public System.DateTime Time;

        public Point() {
            // Time is a DateTime value and cannot be null, so it is always serialized; it defaults
            // to the current local time.
            this.Time = System.DateTime.Now;
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute("ptsegType")]
    public class PointSequence {
        
        [System.Xml.Serialization.XmlElementAttribute("pt")]
        public Point[] Points;
    }
}
