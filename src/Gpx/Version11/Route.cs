/*
 * Maps a route to XML as descriptive text fields, a number, unrecognized child elements and
 * ordered route points stored as Waypoint elements named rtept.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace Gpx.Version11
{
    [System.Xml.Serialization.XmlTypeAttribute("rteType")]
    public class Route {
        
        [System.Xml.Serialization.XmlElementAttribute("name")]
        public string Name;
        
        [System.Xml.Serialization.XmlElementAttribute("cmt")]
        public string Comment;
        
        [System.Xml.Serialization.XmlElementAttribute("desc")]
        public string Description;
        
        [System.Xml.Serialization.XmlElementAttribute("src")]
        public string Source;
        
        /// <summary>
        /// Because Number is an int, it is always written, as 0 when unset.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("number")]
        public int Number;
        
        [System.Xml.Serialization.XmlElementAttribute("type")]
        public string Type;
        
        /// <summary>
        /// On reading, collects any child element that matches no other member.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute("")]
        public System.Xml.XmlElement[] Extensions;
        
        [System.Xml.Serialization.XmlElementAttribute("rtept")]
        public Waypoint[] RoutePoints;
    }
}
