/*
 * XML-serializable classes for Geocaching Live API replies. Each reply type pairs a StatusResponse
 * with its payload arrays, and the other types are the items of those arrays. The XmlType
 * namespaces tie each class to the service's data contract namespaces, and a class's fields are
 * read and written in its namespace, so an element in another namespace is not matched. The
 * classes are partial, so other declarations may add members to them.
 */
namespace Jaltevik.GeocachingAPI {
    using System.Xml.Serialization;

    /// <summary>
    /// The status every reply carries; StatusCode 0 means success.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.geocaching.com/Geocaching.Live/data")]
    public partial class StatusResponse {

        /// <summary>
        /// Because this is a plain int, a reply that has no StatusCode element deserializes as 0,
        /// the success value.
        /// </summary>
        public int StatusCode;

        /// <summary>
        /// IsNullable makes an xsi:nil element read as null, and makes a null value be written as a
        /// nil element rather than left out.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string StatusMessage;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    public partial class Member {

        /// <summary>
        /// Nullable, so an absent or nil count stays null and can be told apart from zero finds.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> FindCount;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    public partial class LatLngPoint {

        public double Latitude;

        public double Longitude;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    public partial class TrackableLog {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    public partial class UploadImageData {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    public partial class ImageData {

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Description;

        public System.Guid ImageGuid;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Name;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Url;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    public partial class WptLogType {
    }

    /// <summary>
    /// XmlSerializer writes and reads enum members by their names; a name not declared here makes
    /// deserialization throw.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    public enum PQSearchTypes {
        Standard,
        MyFinds,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.geocaching.com/Geocaching.Live/data")]
    public partial class UserProfileOptions {
    }

    /// <summary>
    /// This enum lives in a different contract namespace from the neighbouring types, so its
    /// elements must carry that namespace.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Souvenirs.Common.Model")]
    public enum SharedUtilitiesApprovalStatus {
        Pending,
        Approved,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    public partial class SiteStats {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.geocaching.com/Geocaching.Live/data")]
    public partial class GetPocketQueryListResponse {

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public StatusResponse Status;

        /// <summary>
        /// XmlArray expects a PocketQueryList element that wraps one element per item, named by the
        /// item type. A nil or missing list leaves the field null rather than an empty array.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public PQData[] PocketQueryList;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.geocaching.com/Geocaching.Live/data")]
    public partial class GetGeocacheDataResponse {

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public StatusResponse Status;

        /// <summary>
        /// As with PocketQueryList, a nil or missing Geocaches element leaves this field null.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public Geocache[] Geocaches;

        /// <summary>
        /// How many full caches the account may still fetch; GetAPILimits reads it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public CacheLimitCounts CacheLimits;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.geocaching.com/Geocaching.Live/data")]
    public partial class GetImagesForGeocacheResponse {

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public StatusResponse Status;

        /// <summary>
        /// Like the other reply arrays, this is null rather than empty when the reply has no Images
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public ImageData[] Images;
    }
}
