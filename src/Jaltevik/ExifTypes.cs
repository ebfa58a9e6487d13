namespace Jaltevik
{
    /// <summary>
    /// The image file directories of an Exif segment; the values are the indices of m_tIfdList.
    /// </summary>
    public enum IfdType
    {
        IFD0 = 0,
        EXIF_IFD = 1,
        GPS_IFD = 2,
        INTEROPERABILITY_IFD = 3,
        IFD1 = 4,
        UNDEFINED = -1
    }

    /// <summary>
    /// The tag numbers of the Exif standard that the program reads or writes.
    /// </summary>
    public enum TagId
    {
        GPSVersionID = 0x0000,
        GPSLatitudeRef = 0x0001,
        GPSLatitude = 0x0002,
        GPSLongitudeRef = 0x0003,
        GPSLongitude = 0x0004,
        GPSAltitudeRef = 0x0005,
        GPSAltitude = 0x0006,
        GPSImgDirectionRef = 0x0010,
        GPSImgDirection = 0x0011,
        JPEGInterchangeFormat = 0x0201,
        JPEGInterchangeFormatLength = 0x0202,
        ExifIFD = 0x8769,
        GPSIFD = 0x8825,
        InteroperabilityIFD = 0xA005
    }

    /// <summary>
    /// The TIFF field types.
    /// </summary>
    public enum TagType
    {
        BYTE = 1,
        ASCII = 2,
        SHORT = 3,
        LONG = 4,
        RATIONAL = 5,
        UNDEFINED = 7,
        SLONG = 9,
        SRATIONAL = 10
    }
}
