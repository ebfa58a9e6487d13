/*
 * Response holding a status and a UserProfile. Either one is null when the service sends nil.
 */
using System.Xml.Serialization;

namespace Jaltevik.GeocachingAPI
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.geocaching.com/Geocaching.Live/data")]
    public partial class GetUserProfileResponse {

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public StatusResponse Status;

        /// <summary>
        /// Check for null before reading Profile's nested data.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public UserProfile Profile;
    }
}
