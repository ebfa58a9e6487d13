/*
 * Request body for creating a field note and publishing it, in the service's data namespace.
 * Value-type members come paired with an XmlIgnore'd Specified flag, and XmlSerializer writes a
 * member only when its flag is true. Callers must set both the value and its flag, or the value is
 * silently dropped from the request.
 */
using System;
using System.Xml.Serialization;

namespace Jaltevik.GeocachingAPI
{

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.geocaching.com/Geocaching.Live/data")]
    public partial class CreateFieldNoteAndPublishRequest {

        /// <summary>
        /// The string and reference fields in this type are marked IsNullable, so a null value is
        /// written as a nil element instead of being omitted.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string AccessToken;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string CacheCode;

        /// <summary>
        /// If WptLogTypeIdSpecified is never set to true, no element is written, even when this
        /// holds a non-zero ID.
        /// </summary>
        public long WptLogTypeId;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WptLogTypeIdSpecified;

        /// <summary>
        /// An unset DateTime holds DateTime.MinValue. It is sent only when UTCDateLoggedSpecified
        /// is true.
        /// </summary>
        public System.DateTime UTCDateLogged;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UTCDateLoggedSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Note;

        /// <summary>
        /// PromoteToLog, FavoriteThisCache and EncryptLogText are plain bools. Sending false
        /// explicitly needs the matching flag set to true, because a false flag leaves the element
        /// out entirely.
        /// </summary>
        public bool PromoteToLog;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PromoteToLogSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public UploadImageData ImageData;

        public bool FavoriteThisCache;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FavoriteThisCacheSpecified;

        public bool EncryptLogText;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EncryptLogTextSpecified;

        /// <summary>
        /// Latitude and longitude each carry their own flag, so the code allows one to be sent
        /// without the other. Set both flags to send a full coordinate.
        /// </summary>
        public double UpdatedLatitude;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpdatedLatitudeSpecified;

        public double UpdatedLongitude;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpdatedLongitudeSpecified;
    }
}
