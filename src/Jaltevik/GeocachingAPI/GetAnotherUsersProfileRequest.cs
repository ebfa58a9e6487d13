/*
 * Request for another user's profile. It carries an access token, the target user ID and
 * UserProfileOptions, and the response arrives as GetUserProfileResponse.
 */
using System.Xml.Serialization;

namespace Jaltevik.GeocachingAPI
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.geocaching.com/Geocaching.Live/data")]
    public partial class GetAnotherUsersProfileRequest {

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string AccessToken;

        /// <summary>
        /// UserID is written only when UserIDSpecified is true. Leaving the flag false sends no ID
        /// at all.
        /// </summary>
        public long UserID;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UserIDSpecified;

        /// <summary>
        /// A null ProfileOptions is sent as a nil element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public UserProfileOptions ProfileOptions;
    }
}
