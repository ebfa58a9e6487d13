/*
 * A souvenir record in the souvenirs model namespace. It is used in UserProfile.Souvenirs and in
 * CreateFieldNoteAndPublishResponse.Souvenirs. Fields marked IsNullable may arrive nil, and each
 * value-type field has an XmlIgnore'd Specified flag that XmlSerializer sets when the element is
 * present. The fields are in alphabetical order.
 */
using System;
using System.Xml.Serialization;

namespace Jaltevik.GeocachingAPI
{

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/Souvenirs.Common.Model")]
    public partial class Souvenir
    {

        /// <summary>
        /// The artist fields are plain strings and may each be null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string AboutTheArtist;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ArtistName;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ArtistURL;

        /// <summary>
        /// CacheID, CountryID and StateID are int? with flags. Absent (flag false), nil (flag true,
        /// null) and a number are all distinct cases.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public Nullable<int> CacheID;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CacheIDSpecified;

        /// <summary>
        /// Coordinates is kept as a single string, and this type does not split it into latitude
        /// and longitude.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Coordinates;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public Nullable<int> CountryID;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CountryIDSpecified;

        /// <summary>
        /// CreatorGUID and SouvenirGuid have no IsNullable attribute, so a null value is omitted
        /// rather than written as nil. Both are strings, not System.Guid.
        /// </summary>
        public string CreatorGUID;

        /// <summary>
        /// A missing element leaves CreatorID at 0, so check CreatorIDSpecified first.
        /// </summary>
        public int CreatorID;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CreatorIDSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string CreatorName;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string CreatorURL;

        /// <summary>
        /// DateDiscovered, DateRangeEnd and DateRangeStart are DateTime? fields, each with its own
        /// flag, and each is read independently of the others.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public Nullable<System.DateTime> DateDiscovered;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateDiscoveredSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public Nullable<System.DateTime> DateRangeEnd;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateRangeEndSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public Nullable<System.DateTime> DateRangeStart;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateRangeStartSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Feedback;


        /// <summary>
        /// HowFound is a raw int, and this type maps its values to nothing.
        /// </summary>
        public int HowFound;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HowFoundSpecified;

        /// <summary>
        /// IgnoreLocation and IsActive are plain bools. A false flag means the value was not
        /// reported, not that it is false.
        /// </summary>
        public bool IgnoreLocation;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IgnoreLocationSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ImagePath;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Information;

        public bool IsActive;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsActiveSpecified;

        /// <summary>
        /// Despite its name, IsApproved is typed as SharedUtilitiesApprovalStatus, not bool. It is
        /// written only when IsApprovedSpecified is true.
        /// </summary>
        public SharedUtilitiesApprovalStatus IsApproved;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsApprovedSpecified;

        /// <summary>
        /// ImagePath, LuaPath and ThumbPath are path strings kept exactly as received.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string LuaPath;

        public string SouvenirGuid;

        /// <summary>
        /// SouvenirID is an int, the same type as the values in
        /// SearchForSouvenirsByPublicGuidRequest.ExistingSouvenirIDs. It is 0 unless
        /// SouvenirIDSpecified is true.
        /// </summary>
        public int SouvenirID;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SouvenirIDSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public Nullable<int> StateID;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StateIDSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ThumbPath;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Title;
    }
}
