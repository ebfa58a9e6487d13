/*
 * A filter with three optional bool? criteria for excluding geocaches from a search. Each
 * criterion is written only when its Specified flag is true, so unset criteria never reach the
 * request.
 */
using System;
using System.Xml.Serialization;

namespace Jaltevik.GeocachingAPI
{

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    public partial class GeocacheExclusionsFilter : BaseGeocacheFilter {

        /// <summary>
        /// Each field has three states. A false flag omits it, a true flag with null writes nil,
        /// and a true flag with true or false writes that value.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public Nullable<bool> Archived;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ArchivedSpecified;

        /// <summary>
        /// Available is set apart from Archived by its own flag, so either can be sent alone.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public Nullable<bool> Available;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AvailableSpecified;

        /// <summary>
        /// Premium follows the same rule, and is sent only when PremiumSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public Nullable<bool> Premium;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PremiumSpecified;
    }
}
