/*
 * Trackable statistics for a user, held in UserProfile.Trackables. It pairs find and owned counts,
 * which are longs with Specified flags, with arrays of Trackable objects.
 */
using System.Xml.Serialization;

namespace Jaltevik.GeocachingAPI
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    public partial class TrackableProfileData {

        /// <summary>
        /// This count is 0 and meaningless unless TrackableFindCountSpecified is true.
        /// </summary>
        public long TrackableFindCount;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TrackableFindCountSpecified;

        /// <summary>
        /// These arrays hold full Trackable objects, not type descriptors like the GeocacheType
        /// arrays in GeocacheProfileData. Either array may be null.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        public Trackable[] TrackableFindTypes;

        public long TrackableOwnedCount;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TrackableOwnedCountSpecified;

        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        public Trackable[] TrackableOwnedTypes;
    }
}
