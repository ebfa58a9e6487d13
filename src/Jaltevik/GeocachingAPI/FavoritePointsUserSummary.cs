/*
 * Favorite points figures for one account, read from UserProfile.FavoritePoints. Every field is a
 * plain int with an XmlIgnore'd Specified flag, which XmlSerializer sets to true when the element
 * is present. A false flag means the value is the default 0, not a reported zero.
 */
using System.Xml.Serialization;

namespace Jaltevik.GeocachingAPI
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    public partial class FavoritePointsUserSummary {

        /// <summary>
        /// Check AccountIDSpecified first, because a missing element leaves AccountID at 0.
        /// </summary>
        public int AccountID;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AccountIDSpecified;

        /// <summary>
        /// The value is stored as received. Nothing in this type limits it to a percentage range.
        /// </summary>
        public int PercentCompleteTowardsNextPoint;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PercentCompleteTowardsNextPointSpecified;

        public int PointsAvailable;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PointsAvailableSpecified;

        public int TotalPoints;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalPointsSpecified;

        /// <summary>
        /// Like the other counts, this has meaning only when its Specified flag is true.
        /// </summary>
        public int TotalUntilNextPoint;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalUntilNextPointSpecified;
    }
}
