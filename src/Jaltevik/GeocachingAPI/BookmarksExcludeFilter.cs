/*
 * A search filter that excludes geocaches by bookmark list ID. BaseGeocacheFilter registers it
 * with XmlInclude, so it can be serialized wherever a base filter is declared.
 */
using System.Xml.Serialization;

namespace Jaltevik.GeocachingAPI
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/Tucson.Geocaching.WCF.API.Geocaching.Types")]
    public partial class BookmarksExcludeFilter : BaseGeocacheFilter {

        /// <summary>
        /// A null array is written as a nil element rather than left out. Each ID becomes an item
        /// element in the serialization arrays namespace.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        public int[] BookmarkListIDs;
    }
}
