using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace Gpx.Groundspeak.Version11
{
    /// <summary>
    /// Reading needs both this element name and this namespace on the root. A "cache" root in any
    /// other namespace is rejected.
    /// </summary>
    [XmlRoot("cache", Namespace = "http://www.groundspeak.com/cache/1/0/1")]
    public class CacheDocument
    {
        /// <summary>
        /// Namespace declarions for the document
        /// </summary>
        [XmlNamespaceDeclarations]
        XmlSerializerNamespaces Namespaces;



        /// <summary>
        /// The name of the cache
        /// </summary>
        [XmlElement(ElementName = "name", Namespace = "http://www.groundspeak.com/cache/1/0/1")]
        public string Name;

        /// <summary>
        /// The listed Owner of the Cache
        /// </summary>
        [XmlElement(ElementName = "placed_by", Namespace = "http://www.groundspeak.com/cache/1/0/1")]
        public string PlacedBy;

        /// <summary>
        /// The GS.Com account name identifier that placed this cache
        /// </summary>
        [XmlElement(ElementName = "owner", Namespace = "http://www.groundspeak.com/cache/1/0/1")]
        public Cacher Owner;

        /// <summary>
        /// This cache's type
        /// </summary>
        [XmlElement(ElementName = "type", Namespace = "http://www.groundspeak.com/cache/1/0/1")]
        public string Type;

        /// <summary>
        /// This cache's size
        /// </summary>
        [XmlElement(ElementName = "container", Namespace = "http://www.groundspeak.com/cache/1/0/1")]
        public string Container;

        /// <summary>
        /// A list of attributes for the cache
        /// </summary>
        [XmlArray(ElementName = "attributes", Namespace = "http://www.groundspeak.com/cache/1/0/1"), XmlArrayItem("attribute", Type = typeof(Attribute))]
        public Attribute[] Attributes;

        /// <summary>
        /// This cache's difficulty rating
        /// </summary>
        [XmlElement(ElementName = "difficulty", Namespace = "http://www.groundspeak.com/cache/1/0/1")]
        public double Difficulty;

        /// <summary>
        /// This cache's terrain rating
        /// </summary>
        [XmlElement(ElementName = "terrain", Namespace = "http://www.groundspeak.com/cache/1/0/1")]
        public double Terrain;

        /// <summary>
        /// The country the cache resides in
        /// </summary>
        [XmlElement(ElementName = "country", Namespace = "http://www.groundspeak.com/cache/1/0/1")]
        public string Country;

        /// <summary>
        /// The state the cache resides in
        /// </summary>
        [XmlElement(ElementName = "state", Namespace = "http://www.groundspeak.com/cache/1/0/1")]
        public string State;

        /// <summary>
        /// The on-page synopsis
        /// </summary>
        [XmlElement(ElementName = "short_description", Namespace = "http://www.groundspeak.com/cache/1/0/1")]
        public Description ShortDescription;

        /// <summary>
        /// The on-page description
        /// </summary>
        [XmlElement(ElementName = "long_description", Namespace = "http://www.groundspeak.com/cache/1/0/1")]
        public Description LongDescription;

        /// <summary>
        /// Encrypted hints for the cache
        /// </summary>
        [XmlElement(ElementName = "encoded_hints", Namespace = "http://www.groundspeak.com/cache/1/0/1")]
        public string EncodedHints;

        /// <summary>
        /// This cache's log entries
        /// </summary>
        [XmlArray(ElementName = "logs", Namespace = "http://www.groundspeak.com/cache/1/0/1"), XmlArrayItem("log", Type = typeof(Log))]
        public Log[] Logs;

        /// <summary>
        /// List of travel bugs in the cache
        /// </summary>
        [XmlArray(ElementName = "travelbugs", Namespace = "http://www.groundspeak.com/cache/1/0/1"), XmlArrayItem("travelbug", Type = typeof(TravelBug))]
        public TravelBug[] TravelBugs;


        #region " Attributes "

        /// <summary>
        /// Unique ID of the Cache
        /// </summary>
        [XmlAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, AttributeName = "id", Namespace = "http://www.groundspeak.com/cache/1/0/1")]
        public string Id;

        /// <summary>
        /// GUID of the Cache
        /// </summary>
        [XmlAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, AttributeName = "guid", Namespace = "http://www.groundspeak.com/cache/1/0/1")]
        public string Guid;

        /// <summary>
        /// True if the cache is available to be found
        /// </summary>
        [XmlAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, AttributeName = "available", Namespace = "http://www.groundspeak.com/cache/1/0/1")]
        public string Available;

        /// <summary>
        /// True if the cache has been archived and is no longer available to find
        /// </summary>
        [XmlAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, AttributeName = "archived", Namespace = "http://www.groundspeak.com/cache/1/0/1")]
        public string Archived;

        #endregion

        #region " Public Methods "

        /// <summary>
        /// This method will allow for the data to be serialized to an output file
        /// </summary>
        /// <param name="filename"></param>
        public void WriteXml(string filename)
        {
            // Delegates to the static overload, which writes this listing with its own namespace
            // table.
            CacheDocument.WriteXml(this, filename);
        }

        /// <summary>
        /// This method will allow for the data to be serialized to an output file
        /// </summary>
        /// <param name="data"></param>
        /// <param name="filename"></param>
        public static void WriteXml(CacheDocument data, string filename)
        {
            XmlSerializer writer = new XmlSerializer(typeof(CacheDocument));

            // FileMode.Create replaces any existing file. FileShare.Read lets other readers open
            // the file while it is being written.
            FileStream file = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.Read);

            // Passing the instance's namespace table makes the output use the "groundspeak" prefix
            // instead of prefixes the serializer would generate on its own.
            try
            {
                writer.Serialize(file, data, data.Namespaces);
            }
            finally
            {
                file.Close();
            }
        }

        public XmlElement ToXmlElement()
        {
            // Delegates to the static overload, which serializes this listing through an in-memory
            // document.
            return CacheDocument.ToXmlElement(this);
        }

        public static XmlElement ToXmlElement(CacheDocument data)
        {
            // A serializer for this type is built on every call, the same as in the other read and
            // write methods.
            XmlSerializer writer = new XmlSerializer(typeof(CacheDocument));

            MemoryStream outputMem = new MemoryStream();

            // Encoding.UTF8 writes a byte-order mark first, and XmlDocument.Load accepts it when
            // it reads the stream.
            XmlWriter outputWriter = new XmlTextWriter(outputMem, System.Text.Encoding.UTF8);

            writer.Serialize(outputWriter, data, data.Namespaces);
            // Buffered text has to reach the MemoryStream before it is read back.
            outputWriter.Flush();

            // The writer leaves the stream at its end, so it must be rewound or Load would find no
            // root element.
            outputMem.Position = 0;

            // Parse the file and save the nodes. 
            XmlDocument doc = new XmlDocument();
            doc.Load(outputMem);
            outputMem.Close();

            // The element belongs to the temporary document, so another document must import it
            // with ImportNode before it can be appended there.
            return doc.DocumentElement;
        }

        /// <summary>
        /// This method will read the file specified and check whether it can be deserialized to this class` type
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static bool CanReadXml(string filename)
        {
            bool retVal = false;

            XmlSerializer writer = new XmlSerializer(typeof(CacheDocument));
            XmlTextReader file = new XmlTextReader(filename);
            // With no resolver, external DTDs and entities named in the file are not fetched.
            file.XmlResolver = null;
            // This checks only whether the root element is "cache" in the groundspeak namespace. A
            // true result does not mean ReadXml will succeed on the rest of the file.
            try
            {
                retVal = writer.CanDeserialize(file);
            }
            finally
            {
                file.Close();
            }

            return retVal;
        }

        /// <summary>
        /// This method will read the file specified and attempt to deserialize it to this class` type
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static CacheDocument ReadXml(string filename)
        {
            CacheDocument retVal = null;

            XmlSerializer writer = new XmlSerializer(typeof(CacheDocument));
            XmlTextReader file = new XmlTextReader(filename);
            // With no resolver, external DTDs and entities named in the file are not fetched.
            file.XmlResolver = null;
            // Malformed or mismatching content throws from Deserialize, and the exception reaches
            // the caller.
            try
            {
                retVal = (CacheDocument)writer.Deserialize(file);
            }
            finally
            {
                file.Close();
            }

            return retVal;
        }

        #endregion

        /// <summary>
        /// The serializer calls this constructor before it fills fields, so a read listing with no
        /// owner or description elements keeps these empty objects rather than null. After a read,
        /// the namespace table still holds the groundspeak prefix, so writing the listing again
        /// keeps that prefix.
        /// </summary>
        public CacheDocument()
        {
            Namespaces = new XmlSerializerNamespaces();
            Namespaces.Add("groundspeak", "http://www.groundspeak.com/cache/1/0/1");

            // Null members are left out of the output, so creating these objects makes the owner
            // and both description elements always appear, even when they are empty.
            this.Owner = new Cacher();
            this.LongDescription = new Description();
            this.ShortDescription = new Description();
        }
    }

    /// <summary>
    /// This class stores a description of a Cache
    /// </summary>
    public class Description
    {
        /// <summary>
        /// True if the description is HTML
        /// </summary>
        [XmlAttribute(AttributeName = "html", Namespace = "http://www.groundspeak.com/cache/1/0/1", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public Boolean Html;

        /// <summary>
        /// The text of the description
        /// </summary>
        [XmlText]
        public string Text;
    }

    /// <summary>
    /// This class stores basic travel bug information
    /// </summary>
    public class TravelBug
    {
        /// <summary>
        /// The name of the bug
        /// </summary>
        [XmlElement(ElementName = "name", Namespace = "http://www.groundspeak.com/cache/1/0/1")]
        public string Name;

        /// <summary>
        /// The Unique ID of the travelbug
        /// </summary>
        [XmlAttribute(AttributeName = "id", Namespace = "http://www.groundspeak.com/cache/1/0/1", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public long ID;

        /// <summary>
        /// The Global Unique ID of the TravelBug
        /// </summary>
        [XmlAttribute(AttributeName = "guid", Namespace = "http://www.groundspeak.com/cache/1/0/1", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string Guid;

        /// <summary>
        /// Referenece Number of the TravelBug
        /// </summary>
        [XmlAttribute(AttributeName = "ref", Namespace = "http://www.groundspeak.com/cache/1/0/1", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string Ref;

    }

    /// <summary>
    /// This class stores information about a Log
    /// </summary>
    public class Log
    {
        /// <summary>
        /// Unique ID of the Log
        /// </summary>
        [XmlAttribute(AttributeName = "id", Namespace = "http://www.groundspeak.com/cache/1/0/1", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public long Id;

        /// <summary>
        /// GUID of the Log
        /// </summary>
        [XmlAttribute(AttributeName = "guid", Namespace = "http://www.groundspeak.com/cache/1/0/1", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string Guid;

        /// <summary>
        /// This logs Date
        /// </summary>
        [XmlElement(ElementName = "date", Namespace = "http://www.groundspeak.com/cache/1/0/1")]
        public DateTime Date;

        /// <summary>
        /// This logs Type
        /// </summary>
        [XmlElement(ElementName = "type", Namespace = "http://www.groundspeak.com/cache/1/0/1")]
        public int Type;

        /// <summary>
        /// The finder/placer of the log
        /// </summary>
        [XmlElement(ElementName = "finder", Namespace = "http://www.groundspeak.com/cache/1/0/1", IsNullable = true)]
        public Cacher Finder;

        /// <summary>
        /// The log text
        /// </summary>
        [XmlElement(ElementName = "text", Namespace = "http://www.groundspeak.com/cache/1/0/1")]
        public LogText Text;

        /// <summary>
        /// This logs log_wpt
        /// </summary>
        [XmlElement(ElementName = "log_wpt", Namespace = "http://www.groundspeak.com/cache/1/0/1")]
        public Waypoint LogWaypoint;

        /// <summary>
        /// Finder and Text start as empty objects, so their elements are written even when nothing
        /// is set. Because Finder is nullable, setting it to null writes a nil-marked element
        /// instead of leaving the element out.
        /// </summary>
        public Log()
        {
            this.Finder = new Cacher();
            this.Text = new LogText();
        }
    }
}
