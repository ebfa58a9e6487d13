/*
 * A trackable item with its owners, images, logs and type data, held in the arrays of
 * TrackableProfileData. Reference fields marked IsNullable may be null, and value-type fields
 * carry Specified flags that XmlSerializer sets when the element is present. The fields are in
 * alphabetical order.
 */
using System;
using System.Xml.Serialization;

namespace Jaltevik.GeocachingAPI
{

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    public partial class Trackable {

        /// <summary>
        /// AllowedToBeCollected is bool? with a flag, so unreported, nil and true or false are
        /// separate cases. Archived below is a plain bool and cannot be nil.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public Nullable<bool> AllowedToBeCollected;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AllowedToBeCollectedSpecified;

        /// <summary>
        /// When ArchivedSpecified is false, Archived is just the default false.
        /// </summary>
        public bool Archived;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ArchivedSpecified;

        /// <summary>
        /// BugTypeID, Id and WptTypeID are longs that default to 0. Trust each one only when its
        /// Specified flag is true.
        /// </summary>
        public long BugTypeID;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BugTypeIDSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Code;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string CurrentGeocacheCode;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string CurrentGoal;

        /// <summary>
        /// CurrentOwner and OriginalOwner are separate Member references, and either may be null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public Member CurrentOwner;

        /// <summary>
        /// DateCreated holds DateTime.MinValue unless DateCreatedSpecified is true.
        /// </summary>
        public System.DateTime DateCreated;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateCreatedSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Description;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string IconUrl;

        /// <summary>
        /// The property is spelled Id here, whereas GeocacheLog uses ID. Element names follow the
        /// field names exactly, so the spelling matters.
        /// </summary>
        public long Id;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IdSpecified;

        /// <summary>
        /// Images and TrackableLogs are null when their elements are absent or nil.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        public ImageData[] Images;

        public bool InCollection;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InCollectionSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Name;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public Member OriginalOwner;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string TBTypeName;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string TBTypeNameSingular;

        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        public TrackableLog[] TrackableLogs;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Url;

        /// <summary>
        /// UserCount is long? with a flag, the same three-case shape as in GeocacheType.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public Nullable<long> UserCount;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UserCountSpecified;

        /// <summary>
        /// Check WptTypeIDSpecified before using this value.
        /// </summary>
        public long WptTypeID;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WptTypeIDSpecified;
    }
}
