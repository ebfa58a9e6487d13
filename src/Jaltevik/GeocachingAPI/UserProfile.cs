/*
 * A user profile assembled from nested parts: favorite points summary, geocache statistics, public
 * profile data, souvenirs, site stats, trackable statistics and the Member itself. Each part is
 * marked IsNullable, so any of them can be null after deserialization and needs a check before
 * use.
 */
using System.Xml.Serialization;

namespace Jaltevik.GeocachingAPI
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    public partial class UserProfile {

        /// <summary>
        /// FavoritePoints is a FavoritePointsUserSummary, and its ints must also be checked against
        /// their own Specified flags.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public FavoritePointsUserSummary FavoritePoints;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public GeocacheProfileData Geocaches;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public PublicProfileData PublicProfile;

        /// <summary>
        /// Items use the souvenirs model namespace, the same as
        /// CreateFieldNoteAndPublishResponse.Souvenirs.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Souvenirs.Common.Model")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        public Souvenir[] Souvenirs;

        /// <summary>
        /// Stats, Trackables and User are nillable references that are null when the service sends
        /// nil.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public SiteStats Stats;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public TrackableProfileData Trackables;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public Member User;
    }
}
