/*
 * A BaseGeocacheFilter subtype that bounds a search by terrain rating, using an optional minimum
 * and maximum as doubles.
 */
using System;
using System.Xml.Serialization;

namespace Jaltevik.GeocachingAPI
{

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    public partial class TerrainFilter : BaseGeocacheFilter {

        /// <summary>
        /// A false flag omits the bound, a true flag with null writes nil, and a true flag with a
        /// value sends it. Example: 1.5 with the flag true sends 1.5.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public Nullable<double> MinTerrain;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinTerrainSpecified;

        /// <summary>
        /// The maximum has its own flag, so a filter can set only one of the two bounds.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public Nullable<double> MaxTerrain;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxTerrainSpecified;
    }
}
