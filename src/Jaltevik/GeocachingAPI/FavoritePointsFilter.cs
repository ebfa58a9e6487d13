/*
 * A BaseGeocacheFilter subtype that bounds a search by favorite points, using an optional minimum
 * and an optional maximum.
 */
using System;
using System.Xml.Serialization;

namespace Jaltevik.GeocachingAPI
{

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    public partial class FavoritePointsFilter : BaseGeocacheFilter {

        /// <summary>
        /// An int? paired with a Specified flag gives three cases. A false flag omits the element,
        /// a true flag with null writes nil, and a true flag with a value writes it. Example: 5
        /// with the flag true sends 5.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public Nullable<int> MinFavoritePoints;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinFavoritePointsSpecified;

        /// <summary>
        /// The maximum follows the same three cases on its own flag, so a filter can set only a
        /// lower bound, only an upper bound, or both.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public Nullable<int> MaxFavoritePoints;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxFavoritePointsSpecified;
    }
}
