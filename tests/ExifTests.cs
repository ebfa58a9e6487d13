/*
 * Builds small JPEG files in the temp folder and checks that Exif reads, edits and rewrites their
 * tags, and that ExifWriter stores a GPS position in them. PlainJpeg draws a red bitmap through
 * System.Drawing. JpegWithApp1 puts an APP1 segment in front of that image's data. ExifJpeg fills
 * such a segment with a hand-built TIFF structure in either byte order. Each rewritten file is
 * also opened with Image.FromFile, so the tag changes must leave a decodable image.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Jaltevik;
using Xunit;

public class ExifTests
{
    /// <summary>
    /// Starts with the JPEG start marker FF D8 and ends with the end marker FF D9;
    /// ReadsChangesAndWritesTheTags expects these exact bytes back from IFD1 as the thumbnail.
    /// </summary>
    static readonly byte[] Thumbnail = { 0xFF, 0xD8, 1, 2, 3, 4, 5, 0xFF, 0xD9 };

    /// <summary>A JPEG as System.Drawing writes it, with no Exif.</summary>
    static string PlainJpeg()
    {
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".jpg");
        using (Bitmap bitmap = new Bitmap(16, 12))
        {
            using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(Color.Red);
            bitmap.Save(file, ImageFormat.Jpeg);
        }
        return file;
    }

    /// <summary>
    /// A JPEG with an APP1 segment: IFD0 with Make and the Exif IFD pointer, the Exif IFD with
    /// DateTimeOriginal, and IFD1 with the thumbnail.
    /// </summary>
    static string ExifJpeg(bool littleEndian)
    {
        List<byte> tiff = new List<byte>();
        // word and dword append 16- and 32-bit values in the chosen byte order; dword writes two
        // words, low half first for little-endian and high half first for big-endian.
        Action<int> word = v => tiff.AddRange(littleEndian ? new[] { (byte)v, (byte)(v >> 8) } : new[] { (byte)(v >> 8), (byte)v });
        Action<int> dword = v => { if (littleEndian) { word(v & 0xFFFF); word(v >> 16); } else { word(v >> 16); word(v & 0xFFFF); } };
        // Each IFD entry is 12 bytes: tag, type (2 is ASCII, 4 is LONG), count, and then either
        // the value or an offset counted from the start of the TIFF header.
        Action<int, int, int, int> entry = (id, type, count, value) => { word(id); word(type); dword(count); dword(value); };

        // The 8-byte header (byte order mark, 42, offset 8) places IFD0 directly after it.
        tiff.AddRange(littleEndian ? new byte[] { (byte)'I', (byte)'I' } : new byte[] { (byte)'M', (byte)'M' });
        word(42); dword(8);
        // IFD0 takes 2 + 2 × 12 + 4 = 30 bytes, so its data starts at 8 + 30 = 38, where the
        // 7-byte Make string and one pad byte go. The Exif IFD therefore follows at 38 + 8 = 46,
        // and the trailing dword(84) links to IFD1.
        word(2); entry(0x010F, 2, 7, 38); entry(0x8769, 4, 1, 46); dword(84);
        tiff.AddRange(System.Text.Encoding.ASCII.GetBytes("Camera\0\0"));
        // The Exif IFD is 2 + 12 + 4 = 18 bytes, so its 20-byte string sits at 46 + 18 = 64 and
        // IFD1 starts at 64 + 20 = 84.
        word(1); entry(0x9003, 2, 20, 64); dword(0);
        tiff.AddRange(System.Text.Encoding.ASCII.GetBytes("2026:12:13 10:00:00\0"));
        // IFD1 takes 2 + 24 + 4 = 30 bytes, so the thumbnail data begins at 84 + 30 = 114, the
        // offset in its 0x0201 entry; dword(0) ends the IFD chain.
        word(2); entry(0x0201, 4, 1, 114); entry(0x0202, 4, 1, Thumbnail.Length); dword(0);
        tiff.AddRange(Thumbnail);

        // The six-byte Exif identifier comes before the TIFF header, so every offset above counts
        // from the byte after it.
        return JpegWithApp1(System.Text.Encoding.ASCII.GetBytes("Exif\0\0").Concat(tiff).ToArray());
    }

    /// <summary>A plain JPEG with an APP1 segment of this content right after its start.</summary>
    static string JpegWithApp1(byte[] content)
    {
        // The segment length is big-endian and counts its own two bytes but not the FF E1 marker;
        // the two-byte field limits content to 65533 bytes.
        List<byte> jpeg = new List<byte> { 0xFF, 0xD8, 0xFF, 0xE1, (byte)((content.Length + 2) >> 8), (byte)(content.Length + 2) };
        jpeg.AddRange(content);
        // Skip(2) drops the plain image's own start marker, since one is already written at the
        // front.
        jpeg.AddRange(File.ReadAllBytes(PlainJpeg()).Skip(2));
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".jpg");
        File.WriteAllBytes(file, jpeg.ToArray());
        return file;
    }

    static void AssertOpensAsImage(string file)
    {
        // A width of 16 shows that the rewritten file still decodes as the 16×12 image from
        // PlainJpeg.
        using (Image image = Image.FromFile(file))
            Assert.Equal(16, image.Width);
    }

    /// <summary>
    /// Runs once with little-endian (II) and once with big-endian (MM) TIFF data.
    /// </summary>
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ReadsChangesAndWritesTheTags(bool littleEndian)
    {
        string file = ExifJpeg(littleEndian);
        Exif exif = new Exif(file);
        Assert.Equal("Camera", exif.GetTag(IfdType.IFD0, (TagId)0x010F).ValueString);
        Assert.Equal("2026:12:13 10:00:00", exif.GetTag(IfdType.EXIF_IFD, (TagId)0x9003).ValueString);
        Assert.Equal(Thumbnail, exif.m_tThumbnailBuffer);

        exif.AddTag(IfdType.IFD0, TagId.GPSIFD, TagType.LONG, new byte[4]);
        exif.AddTag(IfdType.GPS_IFD, TagId.GPSLatitudeRef, TagType.ASCII, exif.ConvertToAscii("N"));
        exif.AddTag(IfdType.GPS_IFD, TagId.GPSAltitude, TagType.RATIONAL, exif.ConvertToRational(new uint[] { 1500, 10 }));
        // The second GPSAltitude replaces the first rather than adding an entry, so the GPS IFD
        // holds two tags (LatitudeRef and Altitude) and reads back 2500/10.
        exif.AddTag(IfdType.GPS_IFD, TagId.GPSAltitude, TagType.RATIONAL, exif.ConvertToRational(new uint[] { 2500, 10 }));
        Assert.Equal(2, exif.m_tIfdList[(int)IfdType.GPS_IFD].m_tTags.Count);
        exif.RemoveTag(IfdType.GPS_IFD, TagId.GPSLatitudeRef);
        string written = file + ".new.jpg";
        // The test passes only if WriteFile succeeds while another stream holds the source open
        // with read sharing.
        using (new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
            exif.WriteFile(written);
        // Rationals come back as numerator/denominator, without reducing the fraction.
        Assert.Equal("2500/10", exif.GetTag(IfdType.GPS_IFD, TagId.GPSAltitude).ValueString);

        // Reading the written file again shows that the untouched Make and Exif IFD tags survive
        // the rewrite along with the GPS changes.
        Exif read = new Exif(written);
        Assert.Equal("Camera", read.GetTag(IfdType.IFD0, (TagId)0x010F).ValueString);
        Assert.Equal("2026:12:13 10:00:00", read.GetTag(IfdType.EXIF_IFD, (TagId)0x9003).ValueString);
        Assert.Equal("2500/10", read.GetTag(IfdType.GPS_IFD, TagId.GPSAltitude).ValueString);
        Assert.Null(read.GetTag(IfdType.GPS_IFD, TagId.GPSLatitudeRef));
        AssertOpensAsImage(written);

        read.ClearIfd(IfdType.GPS_IFD);
        // Clearing the GPS IFD also removes the GPSIFD pointer from IFD0.
        Assert.Null(read.GetTag(IfdType.IFD0, TagId.GPSIFD));
        Assert.Empty(read.m_tIfdList[(int)IfdType.GPS_IFD].m_tTags);
    }

    [Fact]
    public void ExpandJPGwithGPSWritesTheGpsTagsBesideThePhoto()
    {
        string photo = PlainJpeg();
        Assert.Null(new Exif(photo).GetTag(IfdType.IFD0, TagId.GPSIFD));
        ExifWriter writer = new ExifWriter();
        writer.m_tFileName = photo;
        writer.m_dLatitudeFix = -52.5123;
        writer.m_dLongitudeFix = -13.25;
        writer.m_dAltitude = -12.5;
        writer.m_dDirection = 90.5;
        writer.ExpandJPGwithGPS();

        string geotagged = Path.Combine(Path.GetDirectoryName(photo), "GPS_" + Path.GetFileName(photo));
        Exif exif = new Exif(geotagged);
        Assert.Equal("0x02 0x02 0x00 0x00", exif.GetTag(IfdType.GPS_IFD, TagId.GPSVersionID).ValueString);
        // Latitude 52.5123 splits into 52 degrees and 0.5123 × 60 = 30.738 minutes, so 30; then
        // 0.738 × 60 = 44.28 seconds, stored as 44280/1000. The negative sign becomes the S
        // reference instead.
        Assert.Equal("52/1 30/1 44280/1000", exif.GetTag(IfdType.GPS_IFD, TagId.GPSLatitude).ValueString);
        Assert.Equal("S", exif.GetTag(IfdType.GPS_IFD, TagId.GPSLatitudeRef).ValueString);
        Assert.Equal("13/1 15/1 0/1000", exif.GetTag(IfdType.GPS_IFD, TagId.GPSLongitude).ValueString);
        Assert.Equal("W", exif.GetTag(IfdType.GPS_IFD, TagId.GPSLongitudeRef).ValueString);
        // Direction and altitude are stored in thousandths (90.5 gives 90500/1000). The altitude
        // is stored as its absolute value, with AltitudeRef 0x01 for the negative input.
        Assert.Equal("90500/1000", exif.GetTag(IfdType.GPS_IFD, TagId.GPSImgDirection).ValueString);
        Assert.Equal("T", exif.GetTag(IfdType.GPS_IFD, TagId.GPSImgDirectionRef).ValueString);
        Assert.Equal("12500/1000", exif.GetTag(IfdType.GPS_IFD, TagId.GPSAltitude).ValueString);
        Assert.Equal("0x01", exif.GetTag(IfdType.GPS_IFD, TagId.GPSAltitudeRef).ValueString);
        AssertOpensAsImage(geotagged);

        // A second run with positive values writes the same GPS_ file again and flips the
        // references to N, E and 0x00.
        writer.m_dLatitudeFix = 1;
        writer.m_dLongitudeFix = 2;
        writer.m_dAltitude = 3;
        writer.ExpandJPGwithGPS();
        exif = new Exif(geotagged);
        Assert.Equal("N", exif.GetTag(IfdType.GPS_IFD, TagId.GPSLatitudeRef).ValueString);
        Assert.Equal("E", exif.GetTag(IfdType.GPS_IFD, TagId.GPSLongitudeRef).ValueString);
        Assert.Equal("0x00", exif.GetTag(IfdType.GPS_IFD, TagId.GPSAltitudeRef).ValueString);
    }

    [Fact]
    public void AnApp1SegmentThatIsNotExifGetsAnExifSegmentBeforeIt()
    {
        string file = JpegWithApp1(System.Text.Encoding.ASCII.GetBytes("http://ns.adobe.com/xap/1.0/\0<x:xmpmeta/>"));
        Exif exif = new Exif(file);
        exif.AddTag(IfdType.IFD0, TagId.GPSIFD, TagType.LONG, new byte[4]);
        exif.AddTag(IfdType.GPS_IFD, TagId.GPSLatitudeRef, TagType.ASCII, exif.ConvertToAscii("N"));
        exif.WriteFile(file + ".new.jpg");

        Assert.Equal("N", new Exif(file + ".new.jpg").GetTag(IfdType.GPS_IFD, TagId.GPSLatitudeRef).ValueString);
        Assert.Contains("<x:xmpmeta/>", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(file + ".new.jpg")));
        AssertOpensAsImage(file + ".new.jpg");
    }

    [Fact]
    public void ExpandJPGwithGPSShowsAFailure()
    {
        List<string> shown = new List<string>();
        // A Windows Forms timer ticks on the message loop, which a modal dialog keeps running.
        // Each tick records the title of every open form and closes it, so a failure dialog cannot
        // block the test.
        Timer closer = new Timer { Interval = 200 };
        closer.Tick += delegate
        {
            // ToList copies the collection first because closing a form removes it from
            // Application.OpenForms.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                shown.Add(form.Text);
                form.Close();
            }
        };
        closer.Start();
        ExifWriter writer = new ExifWriter();
        // Points at a file that does not exist, so the call fails.
        writer.m_tFileName = Path.Combine(Path.GetTempPath(), "missing.jpg");
        writer.ExpandJPGwithGPS();
        closer.Stop();
        // Requires that a form titled ExifWriter was open during the call.
        Assert.Contains("ExifWriter", shown);
    }
}
