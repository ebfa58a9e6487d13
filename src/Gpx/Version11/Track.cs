/*
 * Maps a track to XML as descriptive fields plus a list of segments, each holding ordered Waypoint
 * track points; both levels keep unmatched child elements in their own Extensions.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace Gpx.Version11
{
    [System.Xml.Serialization.XmlTypeAttribute("trkType")]
    public class Track {
        
        [System.Xml.Serialization.XmlElementAttribute("name")]
        public string Name;
        
        [System.Xml.Serialization.XmlElementAttribute("cmt")]
        public string Comment;
        
        [System.Xml.Serialization.XmlElementAttribute("desc")]
        public string Description;
        
        [System.Xml.Serialization.XmlElementAttribute("src")]
        public string Source;
        
        /// <summary>
        /// Because Number is an int, it is written even when unset, as 0.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("number")]
        public int Number;
        
        [System.Xml.Serialization.XmlElementAttribute("type")]
        public string Type;
        
        [System.Xml.Serialization.XmlAnyElementAttribute("")]
        public System.Xml.XmlElement[] Extensions;
        
        /// <summary>
        /// Each trkseg element becomes one TrackSegment, and array order follows document order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("trkseg")]
        public TrackSegment[] TrackSegments;
    }

    [System.Xml.Serialization.XmlTypeAttribute("trksegType")]
    public class TrackSegment {
        
        [System.Xml.Serialization.XmlElementAttribute("trkpt")]
        public Waypoint[] TrackPoints;
        
        /// <summary>
        /// Holds segment-level elements that match no named member, kept apart from
        /// Track.Extensions.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute("")]
        public System.Xml.XmlElement[] Extensions;
    }
}
