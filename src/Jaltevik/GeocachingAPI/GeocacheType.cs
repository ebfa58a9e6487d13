/*
 * Describes one geocache type, and appears in the arrays of GeocacheProfileData. It holds an ID, a
 * name, a description, an image URL and an optional user count.
 */
using System;
using System.Xml.Serialization;

namespace Jaltevik.GeocachingAPI
{

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    public partial class GeocacheType {

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Description;

        /// <summary>
        /// Check GeocacheTypeIdSpecified before use, since a missing element leaves this at 0. It
        /// is a long, the same type as the values in GeocacheTypeFilter.GeocacheTypeIds.
        /// </summary>
        public long GeocacheTypeId;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GeocacheTypeIdSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string GeocacheTypeName;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ImageURL;

        /// <summary>
        /// A long? with a flag, so there are three cases: the element is absent (flag false), it is
        /// nil (flag true, null), or it holds a count.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public Nullable<long> UserCount;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UserCountSpecified;
    }
}
