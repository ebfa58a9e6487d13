/*
 * Response to a create-field-note-and-publish call. It carries the status, the resulting
 * GeocacheLog and any Souvenir records, and each of these may arrive as nil and so be null.
 */
using System.Xml.Serialization;

namespace Jaltevik.GeocachingAPI
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.geocaching.com/Geocaching.Live/data")]
    public partial class CreateFieldNoteAndPublishResponse {

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public StatusResponse Status;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public GeocacheLog Log;

        /// <summary>
        /// Array items use the souvenirs model namespace, which matches the XmlType namespace
        /// declared on Souvenir.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Souvenirs.Common.Model")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
        public Souvenir[] Souvenirs;
    }
}
