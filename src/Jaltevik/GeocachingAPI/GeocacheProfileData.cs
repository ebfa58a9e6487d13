/*
 * Per-user geocache statistics, held in UserProfile.Geocaches. It contains find and hide counts as
 * longs with Specified flags, plus arrays of GeocacheType entries for benchmark finds, geocache
 * finds and hides. Any of these arrays may be null.
 */
using System.Xml.Serialization;

namespace Jaltevik.GeocachingAPI
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    public partial class GeocacheProfileData {

        /// <summary>
        /// Benchmark finds are kept apart from GeocacheFindTypes and do not share the count fields.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        public GeocacheType[] BenchmarkFindTypes;

        /// <summary>
        /// This count is valid only when GeocacheFindCountSpecified is true. Otherwise it is 0 by
        /// default.
        /// </summary>
        public long GeocacheFindCount;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GeocacheFindCountSpecified;

        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        public GeocacheType[] GeocacheFindTypes;

        /// <summary>
        /// The hide count follows the same flag rule as the find count.
        /// </summary>
        public long GeocacheHideCount;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GeocacheHideCountSpecified;

        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        public GeocacheType[] GeocacheHideTypes;
    }
}
