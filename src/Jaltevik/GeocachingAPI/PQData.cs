/*
 * Describes one query entry as XmlSerializer fields in the Live/data namespace: its GUID and name,
 * when it was last generated, whether a download exists and how large it is, its search type and a
 * count. Unlike the other types here, its fields are not in alphabetical order, and XmlSerializer
 * writes elements in the order declared.
 */
namespace Jaltevik.GeocachingAPI {
    using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.geocaching.com/Geocaching.Live/data", IncludeInSchema=true)]
    public class PQData {
        
        public string GUID;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Name;
        
        public System.DateTime DateLastGenerated;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateLastGeneratedSpecified;
        
        /// <summary>
        /// A plain bool: a missing element leaves it false with IsDownloadAvailableSpecified also
        /// false, so check the flag to tell absence from a real false.
        /// </summary>
        public bool IsDownloadAvailable;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsDownloadAvailableSpecified;
        
        /// <summary>
        /// A long holds sizes past 2,147,483,647 bytes, which would overflow an int.
        /// </summary>
        public long FileSizeInBytes;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FileSizeInBytesSpecified;
        
        public PQSearchTypes PQSearchType;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PQSearchTypeSpecified;
        
        public int PQCount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PQCountSpecified;
    }
}
