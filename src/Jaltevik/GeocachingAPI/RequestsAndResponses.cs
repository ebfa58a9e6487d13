/*
 * Defines the XML shapes of geocaching web-service messages for XmlSerializer: request types a
 * caller fills in and serializes, response types read back, and the filter and record types nested
 * in them. No type here has methods, so all behaviour comes from the serializer reading the
 * attributes on the public fields. Each value-type field is paired with an XmlIgnore'd flag named
 * after it plus "Specified". That flag decides whether the element is written, and after reading
 * it tells whether the element was present, so it must be kept in step with the value. Classes
 * bind to one of several XML namespaces through XmlType, and array items may use yet another, so a
 * wrong namespace leaves elements unmatched on read or unrecognised by the service on write. Every
 * class is partial, so other declarations can add members without editing these fields.
 */
namespace Jaltevik.GeocachingAPI
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class NotFoundByUsersFilter : BaseGeocacheFilter {
        
        /// <summary>
        /// Null is written as a nil element rather than left out, and an empty array gives an empty
        /// wrapper element. Each name becomes a "string" item in the namespace given by
        /// XmlArrayItem, not in the filter's own namespace. Inherited members of BaseGeocacheFilter
        /// are written inside the same element.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays")]
        public string[] UserNames;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class TrackableCountFilter : BaseGeocacheFilter {
        
        /// <summary>
        /// Three outcomes on write: flag false writes no element; flag true with null writes a nil
        /// element; flag true with 3 writes a MinTrackables element holding 3.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> MinTrackables;
        
        /// <summary>
        /// XmlIgnore keeps the flag itself out of the XML. A value assigned without setting this to
        /// true is silently not sent.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinTrackablesSpecified;
        
        /// <summary>
        /// Follows the same three-state rule as MinTrackables. Nothing in these types checks that
        /// the minimum is not above the maximum.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> MaxTrackables;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxTrackablesSpecified;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HiddenByUsersFilter : BaseGeocacheFilter {
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays")]
        public string[] UserNames;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DifficultyFilter : BaseGeocacheFilter {
        
        /// <summary>
        /// XmlSerializer writes doubles through XmlConvert, so 1.5 goes out as "1.5" whatever the
        /// current culture's decimal separator is.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> MinDifficulty;
        
        /// <summary>
        /// Must be true for MinDifficulty to be written at all, even when it holds a value.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinDifficultySpecified;
        
        /// <summary>
        /// Nothing in this type checks that this bound is not below MinDifficulty.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> MaxDifficulty;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxDifficultySpecified;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PointRadiusFilter : BaseGeocacheFilter {
        
        /// <summary>
        /// A plain long with no IsNullable, so it can never be sent as nil. Its default 0 is only
        /// distinguishable from "not given" through the flag below.
        /// </summary>
        public long DistanceInMeters;
        
        /// <summary>
        /// With DistanceInMeters = 500 and this flag false, the PointRadius element carries only
        /// Point and no distance.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DistanceInMetersSpecified;
        
        /// <summary>
        /// A null Point still produces a Point element, marked nil.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public LatLngPoint Point;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.geocaching.com/Geocaching.Live/data")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SearchForGeocachesRequest {
        
        /// <summary>
        /// A null token is written as a nil AccessToken element, not omitted. The token is sent as
        /// plain element text inside the request body.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AccessToken;
        
        /// <summary>
        /// Defaults to false. It is written only when IsLiteSpecified is true, so even an explicit
        /// false needs the flag.
        /// </summary>
        public bool IsLite;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsLiteSpecified;
        
        /// <summary>
        /// StartIndex = 0 with StartIndexSpecified false sends no StartIndex element at all, so the
        /// service never sees the zero.
        /// </summary>
        public int StartIndex;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StartIndexSpecified;
        
        /// <summary>
        /// Like StartIndex, the value is written only when MaxPerPageSpecified is true. No range is
        /// enforced here.
        /// </summary>
        public int MaxPerPage;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxPerPageSpecified;
        
        /// <summary>
        /// Nullable and flagged: flag false omits the element, flag true with null sends nil, flag
        /// true with 5 sends 5.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> GeocacheLogCount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GeocacheLogCountSpecified;
        
        /// <summary>
        /// Follows the same three-state rule as GeocacheLogCount.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> TrackableLogCount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TrackableLogCountSpecified;
        
        /// <summary>
        /// Each filter below is written as an element named after the field, for example
        /// PointRadius, not after its class. Because every one has IsNullable, an unused null
        /// filter still appears as a nil element rather than being absent.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PointRadiusFilter PointRadius;
        
        /// <summary>
        /// Carries its own UserNames array; see NotFoundByUsersFilter.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public NotFoundByUsersFilter NotFoundByUsers;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public TerrainFilter Terrain;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public GeocacheNameFilter GeocacheName;
        
        /// <summary>
        /// Min and max bounds travel with their own Specified flags inside the filter, so a
        /// non-null filter may still send neither bound.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DifficultyFilter Difficulty;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public CacheCodeFilter CacheCode;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public GeocacheTypeFilter GeocacheType;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public GeocacheContainerSizeFilter GeocacheContainerSize;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public GeocacheExclusionsFilter GeocacheExclusions;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public FavoritePointsFilter FavoritePoints;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public HiddenByUsersFilter HiddenByUsers;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public NotHiddenByUsersFilter NotHiddenByUsers;
        
        /// <summary>
        /// Null, like every filter here, gives a nil element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ViewportFilter Viewport;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BookmarksExcludeFilter BookmarksExclude;
        
        /// <summary>
        /// Both counts inside are optional independently, so a filter with only
        /// MaxTrackablesSpecified set sends just the upper bound.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public TrackableCountFilter TrackableCount;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.geocaching.com/Geocaching.Live/data")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetMoreGeocachesRequest {
        
        /// <summary>
        /// Has the same token, lite and paging fields as SearchForGeocachesRequest but no filter
        /// fields, so no search criteria can be expressed in this type.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AccessToken;
        
        public bool IsLite;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsLiteSpecified;
        
        /// <summary>
        /// StartIndex and MaxPerPage below follow the same rule as in SearchForGeocachesRequest:
        /// each is sent only when its Specified flag is true.
        /// </summary>
        public int StartIndex;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StartIndexSpecified;
        
        public int MaxPerPage;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxPerPageSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> GeocacheLogCount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GeocacheLogCountSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> TrackableLogCount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TrackableLogCountSpecified;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.geocaching.com/Geocaching.Live/data")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SaveUserWaypointResponse {
        
        /// <summary>
        /// Status and NewWaypoint are independent elements; after reading, either may be null if
        /// the response had it nil or absent.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public StatusResponse Status;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public UserWaypoint NewWaypoint;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UserWaypoint {
        
        /// <summary>
        /// Used both as SaveUserWaypointResponse.NewWaypoint and as items of
        /// GetUserWaypointsResponse.UserWaypoints, in the shared types namespace.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CacheCode;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Description;
        
        /// <summary>
        /// After reading, IDSpecified false means no ID element arrived and ID has stayed at its
        /// default 0.
        /// </summary>
        public long ID;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified;
        
        /// <summary>
        /// Latitude and Longitude each have their own flag, so a read can set one and leave the
        /// other unset. Check both flags before using the pair.
        /// </summary>
        public double Latitude;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LatitudeSpecified;
        
        public double Longitude;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LongitudeSpecified;
        
        /// <summary>
        /// Read and written by XmlSerializer as an xs:dateTime value.
        /// </summary>
        public System.DateTime UTCDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UTCDateSpecified;
        
        /// <summary>
        /// An int here while GetUserCredentialsResponse.UserID is a long, so copying that value
        /// into this field needs an explicit cast.
        /// </summary>
        public int UserID;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UserIDSpecified;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.geocaching.com/Geocaching.Live/data")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SaveUserWaypointRequest {
        
        /// <summary>
        /// A null AccessToken or CacheCode still appears as a nil element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AccessToken;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CacheCode;
        
        /// <summary>
        /// A coordinate of 0 is sent only when its flag is true. Otherwise the element is left out,
        /// which differs from sending 0.
        /// </summary>
        public double Latitude;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LatitudeSpecified;
        
        public double Longitude;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LongitudeSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Description;
        
        /// <summary>
        /// Unlike UserWaypoint.ID, this one is nullable. IDSpecified false omits it, true with null
        /// sends nil, and true with 42 sends 42.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> ID;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.geocaching.com/Geocaching.Live/data")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class BookmarkListEntry {
        
        /// <summary>
        /// After reading, ListIDSpecified false means ListID is just the default 0, not a list with
        /// that identifier.
        /// </summary>
        public long ListID;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ListIDSpecified;
        
        /// <summary>
        /// Carries no XmlElement attribute, so a null value is left out entirely instead of being
        /// written as nil as ListName is.
        /// </summary>
        public string ListGUID;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ListName;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ListDescription;
        
        /// <summary>
        /// Its flag tells whether the count was present; 0 with the flag false means no count was
        /// received.
        /// </summary>
        public int NumberOfItems;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumberOfItemsSpecified;
        
        /// <summary>
        /// Each bool here defaults to false. Only its Specified flag separates a received false
        /// from a missing element.
        /// </summary>
        public bool ListIsShared;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ListIsSharedSpecified;
        
        public bool ListIsPublic;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ListIsPublicSpecified;
        
        public bool ListIsArchived;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ListIsArchivedSpecified;
        
        public bool ListIsSpecial;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ListIsSpecialSpecified;
        
        /// <summary>
        /// The raw number is kept as received; nothing in this type maps it to a meaning.
        /// </summary>
        public int ListTypeID;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ListTypeIDSpecified;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.geocaching.com/Geocaching.Live/data")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetBookmarkListsResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public StatusResponse Status;
        
        /// <summary>
        /// With no XmlArrayItem, each item element is named BookmarkListEntry and sits in this
        /// response's own namespace.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public BookmarkListEntry[] BookmarkLists;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class FavoritePointCacheInfo {
        
        /// <summary>
        /// Sits in the shared types namespace. It is read as items of
        /// GetCachesFavoritedByUserResponse.Geocaches, whose XmlArrayItem uses that same namespace.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CacheCode;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CacheTitle;
        
        /// <summary>
        /// Written as a CacheType element of the GeocacheType type.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public GeocacheType CacheType;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.geocaching.com/Geocaching.Live/data")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetCachesFavoritedByUserResponse {
        
        /// <summary>
        /// Status and the Geocaches array are separate elements, so a response can carry one
        /// without the other.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public StatusResponse Status;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
        public FavoritePointCacheInfo[] Geocaches;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.geocaching.com/Geocaching.Live/data")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetCacheIdsFavoritedByUserResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public StatusResponse Status;
        
        /// <summary>
        /// Items are "string" elements in the arrays namespace. A null array after reading means
        /// the element was nil or absent.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays")]
        public string[] CacheCodes;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.geocaching.com/Geocaching.Live/data")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetUsersWhoFavoritedCacheResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public StatusResponse Status;
        
        /// <summary>
        /// Items are matched in the shared types namespace given by XmlArrayItem. Items in any
        /// other namespace are not read into this array.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
        public Member[] UsersWhoFavoritedCache;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.geocaching.com/Geocaching.Live/data")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetUserFavoritePointsResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public StatusResponse Status;
        
        /// <summary>
        /// After reading, FavoritePointsSpecified true with a null value means the element came as
        /// nil, while false means it was absent.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> FavoritePoints;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FavoritePointsSpecified;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.geocaching.com/Geocaching.Live/data")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class FavoritePointsSummaryResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public StatusResponse Status;
        
        /// <summary>
        /// The two counts are read independently, each with its own flag, so either can be missing
        /// while the other is present.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> CacheFavoritePoints;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CacheFavoritePointsSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> UsersFavoritePoints;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UsersFavoritePointsSpecified;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.geocaching.com/Geocaching.Live/data")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetUserWaypointsResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public StatusResponse Status;
        
        /// <summary>
        /// A null array after reading means no usable list; callers need a null check before
        /// iterating.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
        public UserWaypoint[] UserWaypoints;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.geocaching.com/Geocaching.Live/data")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetTrackableLogsResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public StatusResponse Status;
        
        /// <summary>
        /// Items use the shared types namespace, as with the other typed result arrays in this
        /// file.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
        public TrackableLog[] TrackableLogs;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.geocaching.com/Geocaching.Live/data")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetGeocacheLogResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public StatusResponse Status;
        
        /// <summary>
        /// The array is named Logs in XML while its items are GeocacheLog elements from the shared
        /// types namespace.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
        public GeocacheLog[] Logs;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.geocaching.com/Geocaching.Live/data")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetUserCredentialsResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public StatusResponse Status;
        
        /// <summary>
        /// A null value is received as a nil element, like the other IsNullable strings.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AccessToken;
        
        /// <summary>
        /// Plain string with no XmlElement attribute: null is omitted on write, and it stays null
        /// after reading if the element is absent.
        /// </summary>
        public string UserGuid;
        
        /// <summary>
        /// A long here, unlike the int UserWaypoint.UserID. UserIDSpecified false after reading
        /// means the 0 is a default.
        /// </summary>
        public long UserID;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UserIDSpecified;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.geocaching.com/Geocaching.Live/data")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetAttributeTypesDataResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public StatusResponse Status;
        
        /// <summary>
        /// Items are matched in the shared types namespace. Each AttributeType item carries its own
        /// optional fields.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
        public AttributeType[] AttributeTypes;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AttributeType {
        
        /// <summary>
        /// Like every value-type field in AttributeType, its flag must be checked before trusting a
        /// 0.
        /// </summary>
        public int CategoryID;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CategoryIDSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Description;
        
        /// <summary>
        /// HasNoOption and HasYesOption are read separately, each with its own flag. A false with
        /// an unset flag means not received, not "no".
        /// </summary>
        public bool HasNoOption;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HasNoOptionSpecified;
        
        public bool HasYesOption;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HasYesOptionSpecified;
        
        public int ID;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified;
        
        /// <summary>
        /// The icon names are stored as given; nothing here builds paths or checks that they exist.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IconName;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Name;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NoIconName;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NotChosenIconName;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string YesIconName;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class TrackableTravel {
        
        /// <summary>
        /// Nullable and flagged: after reading, flag false means no element and flag true with null
        /// means an explicit nil.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> CacheID;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CacheIDSpecified;
        
        /// <summary>
        /// A plain DateTime, so without DateLoggedSpecified it cannot be told apart from its
        /// default value.
        /// </summary>
        public System.DateTime DateLogged;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateLoggedSpecified;
        
        /// <summary>
        /// Latitude and Longitude can each arrive nil, absent or set on their own. A usable
        /// position needs both values to be non-null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> Latitude;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LatitudeSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> Longitude;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LongitudeSpecified;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.geocaching.com/Geocaching.Live/data")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetTrackableTravelResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public StatusResponse Status;
        
        /// <summary>
        /// Items are matched in the shared types namespace.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
        public TrackableTravel[] TrackableTravels;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.geocaching.com/Geocaching.Live/data")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetTrackableResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public StatusResponse Status;
        
        /// <summary>
        /// The result is an array even for a single trackable. Null after reading means the element
        /// was nil or absent.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
        public Trackable[] Trackables;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.geocaching.com/Geocaching.Live/data")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetPocketQueryZippedFileResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public StatusResponse Status;
        
        /// <summary>
        /// Held exactly as the string received; nothing in this type decodes or unpacks it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ZippedFile;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.geocaching.com/Geocaching.Live/data")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PocketQueryUrlData {
        
        /// <summary>
        /// UrlType and Uri are plain strings, and nothing here parses or validates them.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UrlType;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Uri;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.geocaching.com/Geocaching.Live/data")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetPocketQueryUrlsResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public StatusResponse Status;
        
        /// <summary>
        /// Without XmlArrayItem, items are PocketQueryUrlData elements in this response's own
        /// namespace.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public PocketQueryUrlData[] PocketQueryUrls;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Groundspeak.API.AuthorizationLib")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CacheLimitCounts {
        
        /// <summary>
        /// The three counts are read independently, each with its own flag. Nothing here enforces
        /// any relation between them.
        /// </summary>
        public int CachesLeft;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CachesLeftSpecified;
        
        public int CurrentCacheCount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CurrentCacheCountSpecified;
        
        public int MaxCacheCount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxCacheCountSpecified;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ContainerType {
        
        /// <summary>
        /// Its flag after reading tells whether the 0 default was actually received.
        /// </summary>
        public long ContainerTypeId;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ContainerTypeIdSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ContainerTypeName;
        
        /// <summary>
        /// Kept as an int as received; nothing here sorts ContainerType instances by it.
        /// </summary>
        public int Order;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OrderSpecified;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class Attribute {
        
        /// <summary>
        /// Inside this namespace the simple name Attribute binds to this class rather than
        /// System.Attribute, so code here that means the base class must qualify it.
        /// </summary>
        public int AttributeTypeID;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AttributeTypeIDSpecified;
        
        /// <summary>
        /// False is only meaningful when IsOnSpecified is true; otherwise no IsOn element was read.
        /// </summary>
        public bool IsOn;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsOnSpecified;
    }
}
