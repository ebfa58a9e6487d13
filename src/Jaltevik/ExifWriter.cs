/*
 * Writes a GPS position, altitude and camera direction into a JPEG's EXIF data. The caller sets
 * the public fields, then calls ExpandJPGwithGPS, which opens the file through Exif, adds a GPS
 * IFD pointer and the GPS tags, and writes the file.
 */
using System;

namespace Jaltevik
{
    public class ExifWriter
    {
        public string m_tFileName = "";      //das zu ändernde Bild
        public double m_dAltitude;           //die Altitude in der Exif eingetragen wird
        public string m_tCaption = "";       //die Bildinat der Exif, wird aber noch nicht verwendet
        public double m_dDirection;          //die Koordinatenrichtung in der Exif ("Richtung in die die Kamera Schaut?"
        /// <summary>
        /// Decimal degrees. The sign picks the hemisphere reference and only the absolute value
        /// goes into the DMS rational.
        /// </summary>
        public double m_dLatitudeFix = 1.0;  //die Latitude die in der Exif eingetragen wird
        public double m_dLongitudeFix = 1.0; //die Longitude ... 

        public ExifWriter()
        {

        }

        public void ExpandJPGwithGPS()
        {
            try
            {                
                Exif e = new Exif(m_tFileName);
                e.GetTag(IfdType.IFD0, TagId.GPSIFD);
                
                // The IFD0 pointer to the GPS IFD is added with a four-byte zero value before any
                // GPS_IFD tag is added.
                e.AddTag(IfdType.IFD0, TagId.GPSIFD, TagType.LONG, new byte[4] { 0, 0, 0, 0 });
                e.AddTag(IfdType.GPS_IFD, TagId.GPSVersionID, TagType.BYTE, new byte[] { 2, 2, 0, 0 });

                // Splits decimal degrees into degrees, minutes and thousandths of seconds, e.g.
                // 48.1375 gives 48, 2888 % 60 = 8 and 173295000 % 60000 = 15000, so 48°8'15.000".
                uint intpart = (uint)Math.Abs(m_dLatitudeFix);                          //DMS
                uint minpart = (uint)(Math.Abs(m_dLatitudeFix) * 60) % 60;
                uint secpart = (uint)(Math.Abs(m_dLatitudeFix) * 3600 * 1000) % 60000;
                e.AddTag(IfdType.GPS_IFD, TagId.GPSLatitude, TagType.RATIONAL, e.ConvertToRational(new uint[] { intpart, 1, minpart, 1, secpart, 1000 }));

                e.AddTag(IfdType.GPS_IFD, TagId.GPSLatitudeRef, TagType.ASCII, (m_dLatitudeFix < 0) ? e.ConvertToAscii("S") : e.ConvertToAscii("N"));

                intpart = (uint)Math.Abs(m_dLongitudeFix);                             //DMS
                minpart = (uint)(Math.Abs(m_dLongitudeFix) * 60) % 60;
                secpart = (uint)(Math.Abs(m_dLongitudeFix) * 3600 * 1000) % 60000;
                e.AddTag(IfdType.GPS_IFD, TagId.GPSLongitude, TagType.RATIONAL, e.ConvertToRational(new uint[] { intpart, 1, minpart, 1, secpart, 1000 }));

                e.AddTag(IfdType.GPS_IFD, TagId.GPSLongitudeRef, TagType.ASCII, (m_dLongitudeFix < 0) ? e.ConvertToAscii("W") : e.ConvertToAscii("E"));

                // Stored as thousandths over 1000, so 90.5 becomes 90500/1000. A negative
                // direction loses its sign. The reference "T" follows.
                e.AddTag(IfdType.GPS_IFD, TagId.GPSImgDirection, TagType.RATIONAL, e.ConvertToRational(new uint[] { (uint)(Math.Abs(m_dDirection) * 1000), 1000 }));
                e.AddTag(IfdType.GPS_IFD, TagId.GPSImgDirectionRef, TagType.ASCII, e.ConvertToAscii("T"));

                e.AddTag(IfdType.GPS_IFD, TagId.GPSAltitude, TagType.RATIONAL, e.ConvertToRational(new uint[] { (uint)(Math.Abs(m_dAltitude) * 1000), 1000 }));
                // Reference 0 means at or above sea level and 1 below. The magnitude alone is
                // stored in the altitude tag above.
                e.AddTag(IfdType.GPS_IFD, TagId.GPSAltitudeRef, TagType.BYTE, new byte[1] { (m_dAltitude >= 0)?(byte)0:(byte)1 });
                                               
                e.WriteFile(null);
            }
            catch (Exception ex)
            {
                // Failures are only shown to the user and are not rethrown, so the caller cannot
                // detect them.
                System.Windows.Forms.MessageBox.Show(ex.Message, "ExifWriter");
            }
        }

    }
}
