/*
 * A single geocache log entry, as found for example in CreateFieldNoteAndPublishResponse.Log.
 * Reference fields marked IsNullable may come back nil and so be null. Each value-type field has a
 * Specified flag that tells whether its element was present. The fields are declared in
 * alphabetical order.
 */
using System;
using System.Xml.Serialization;

namespace Jaltevik.GeocachingAPI
{

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    public partial class GeocacheLog {

        /// <summary>
        /// When CannotDeleteSpecified is false, CannotDelete is simply the default false and was
        /// not reported.
        /// </summary>
        public bool CannotDelete;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CannotDeleteSpecified;

        /// <summary>
        /// Code is a string and may be null when the service sends nil.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Code;

        public bool Filtered;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FilteredSpecified;

        /// <summary>
        /// Finder is a Member reference and is null when the element arrives as nil.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public Member Finder;

        /// <summary>
        /// Unlike the other strings, Guid has no IsNullable attribute. A null value is therefore
        /// omitted entirely rather than written as nil, and the field is a string, not System.Guid.
        /// </summary>
        public string Guid;

        /// <summary>
        /// Check IDSpecified before trusting ID, because an absent element leaves it at 0.
        /// </summary>
        public long ID;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified;

        /// <summary>
        /// A nil element or a missing one leaves Images null, so check for null before iterating.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        public ImageData[] Images;

        public bool IsApproved;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsApprovedSpecified;

        public bool IsArchived;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsArchivedSpecified;

        /// <summary>
        /// LogIsEncoded travels beside LogText, while LogText itself is stored exactly as received.
        /// </summary>
        public bool LogIsEncoded;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LogIsEncodedSpecified;

        /// <summary>
        /// LogType is a WptLogType object here, whereas the request side uses a numeric
        /// WptLogTypeId.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string LogText;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public WptLogType LogType;

        /// <summary>
        /// UTCCreateDate and VisitDate are plain DateTime values. They hold DateTime.MinValue
        /// whenever their Specified flag is false.
        /// </summary>
        public System.DateTime UTCCreateDate;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UTCCreateDateSpecified;

        /// <summary>
        /// These coordinates are double? with flags, so absent, nil and a number are distinct
        /// cases. This differs from the plain doubles in CreateFieldNoteAndPublishRequest, which
        /// cannot be nil.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public Nullable<double> UpdatedLatitude;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpdatedLatitudeSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public Nullable<double> UpdatedLongitude;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpdatedLongitudeSpecified;

        /// <summary>
        /// Url is a plain string and may be null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Url;

        /// <summary>
        /// Test VisitDateSpecified before using this value.
        /// </summary>
        public System.DateTime VisitDate;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VisitDateSpecified;
    }
}
