/*
 * Describes a profile photo, referenced from PublicProfileData.ProfilePhoto. It holds four
 * nillable strings: description, file name, display name and URL.
 */
using System.Xml.Serialization;

namespace Jaltevik.GeocachingAPI
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    public partial class ProfilePhotoData {

        /// <summary>
        /// Every field here is marked IsNullable, so any of them may be null after deserialization.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string PhotoDescription;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string PhotoFilename;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string PhotoName;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string PhotoUrl;
    }
}
