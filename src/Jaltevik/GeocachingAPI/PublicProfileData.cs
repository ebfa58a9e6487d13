/*
 * The public part of a user profile, read from UserProfile.PublicProfile. It contains forum title,
 * location, occupation, profile text, a photo and two dates. Its date fields handle missing values
 * in different ways.
 */
using System;
using System.Xml.Serialization;

namespace Jaltevik.GeocachingAPI
{

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    public partial class PublicProfileData {

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ForumTitle;

        /// <summary>
        /// LastVisit is DateTime? with a flag, so it can be absent, nil or set.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public Nullable<System.DateTime> LastVisit;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LastVisitSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Location;

        /// <summary>
        /// MemberSince is a plain DateTime. It falls back to DateTime.MinValue when
        /// MemberSinceSpecified is false, and it cannot be nil.
        /// </summary>
        public System.DateTime MemberSince;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MemberSinceSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Occupation;

        /// <summary>
        /// ProfilePhoto is null when the service sends nil.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public ProfilePhotoData ProfilePhoto;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ProfileText;
    }
}
