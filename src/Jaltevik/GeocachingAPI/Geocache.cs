/*
 * Describes one geocache as a field set mapped by XmlSerializer to elements in the data-contract
 * namespace, nesting arrays of waypoints, attributes, logs, images, trackables and user waypoints
 * plus an owner and type descriptors. Fields are declared in ordinal alphabetical order, and
 * XmlSerializer writes elements in declaration order, so moving a field changes the element order
 * sent. Every value-type field has an XmlIgnore'd ...Specified companion: on read XmlSerializer
 * sets it when the element appears, and on write a false flag leaves the element out.
 */
namespace Jaltevik.GeocachingAPI {
    using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types", IncludeInSchema=true)]
    public class Geocache {
        
        public int AccountID;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AccountIDSpecified;
        
        /// <summary>
        /// Waypoint items are qualified with AdditionalWaypoint's Live/data namespace rather than
        /// this type's; with IsNullable a null array is written as a nil wrapper element, while an
        /// empty array writes an empty wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.geocaching.com/Geocaching.Live/data")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public AdditionalWaypoint[] AdditionalWaypoints;
        
        /// <summary>
        /// Nullable&lt;bool&gt; with ArchivedSpecified gives three outcomes on write: omitted when
        /// the flag is false, xsi:nil when true and null, the value otherwise; the same holds for
        /// Available, CanCacheBeFavorited, DateLastVisited, FavoritePoints, the Hasbeen... flags,
        /// IsLocked, IsPremium, Latitude and Longitude.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> Archived;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ArchivedSpecified;
        
        /// <summary>
        /// This Attribute is not System.Attribute, since System is not imported here and the name
        /// is left unqualified.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public Attribute[] Attributes;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> Available;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AvailableSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public GeocacheType CacheType;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> CanCacheBeFavorited;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CanCacheBeFavoritedSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Code;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ContainerType ContainerType;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Country;
        
        public int CountryID;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CountryIDSpecified;
        
        public int CurrentDetailsCount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CurrentDetailsCountSpecified;
        
        /// <summary>
        /// DateCreated and DateLastUpdate are plain DateTime, so only their Specified flags can
        /// mark them absent; if a flag is set while the field is untouched, default(DateTime) is
        /// sent as a real value.
        /// </summary>
        public System.DateTime DateCreated;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateCreatedSpecified;
        
        public System.DateTime DateLastUpdate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateLastUpdateSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> DateLastVisited;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateLastVisitedSpecified;
        
        /// <summary>
        /// Difficulty and Terrain are plain doubles: with its flag set a zero is written as 0,
        /// which a reader can't tell from a real zero rating, while with the flag false nothing is
        /// written.
        /// </summary>
        public double Difficulty;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DifficultySpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EncodedHints;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> FavoritePoints;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FavoritePointsSpecified;
        
        /// <summary>
        /// GUID has no IsNullable, so a null value omits the element rather than writing xsi:nil,
        /// unlike the nullable strings around it.
        /// </summary>
        public string GUID;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public GeocacheLog[] GeocacheLogs;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GeocacheNote;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> HasbeenFavoritedbyUser;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HasbeenFavoritedbyUserSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> HasbeenFoundbyUser;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HasbeenFoundbyUserSpecified;
        
        public long ID;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified;
        
        public int ImageCount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ImageCountSpecified;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public ImageData[] Images;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsLocked;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsLockedSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsPremium;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsPremiumSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> Latitude;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LatitudeSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LongDescription;
        
        /// <summary>
        /// As a plain bool this can only be marked absent through LongDescriptionIsHtmlSpecified; a
        /// false written with the flag set is distinct from no element, and on read a missing
        /// element leaves both false.
        /// </summary>
        public bool LongDescriptionIsHtml;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LongDescriptionIsHtmlSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> Longitude;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LongitudeSpecified;
        
        public int MaxDetailCount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxDetailCountSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Name;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Member Owner;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PlacedBy;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ShortDescription;
        
        /// <summary>
        /// Same as LongDescriptionIsHtml: check ShortDescriptionIsHtmlSpecified before trusting a
        /// false here.
        /// </summary>
        public bool ShortDescriptionIsHtml;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShortDescriptionIsHtmlSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string State;
        
        public int StateID;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StateIDSpecified;
        
        public double Terrain;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TerrainSpecified;
        
        public int TrackableCount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TrackableCountSpecified;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public Trackable[] Trackables;
        
        /// <summary>
        /// XmlSerializer writes the DateTime as it stands, marking a Utc Kind with Z and a Local
        /// Kind with an offset, without converting between them.
        /// </summary>
        public System.DateTime UTCPlaceDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UTCPlaceDateSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UpgradeMessage;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Url;
        
        /// <summary>
        /// When read back, a nil wrapper becomes null and a missing element leaves the field null,
        /// while an empty wrapper yields an empty array, so callers must handle both null and zero
        /// length for every array here.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public UserWaypoint[] UserWaypoints;
    }
}
