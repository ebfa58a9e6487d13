/*
 * Reads the Exif metadata in a JPEG file's APP1 segment into five tag lists, lets callers add,
 * replace, remove or clear tags, and writes a copy of the file with a rebuilt APP1 segment. The
 * constructor does all the reading. ReadApp1Segment loads the segment into m_tBuffer, then
 * ParseExifData reads the TIFF header and walks the IFDs through ReadIfd, which follows the
 * pointer tags. Every multi-byte field goes through ReadWord, ReadLong, WriteWord or WriteLong,
 * which follow the byte order found in the header. WriteFile copies the bytes before the segment,
 * inserts the output of CreateApp1Segment, then copies the rest.
 */
using System;

using System.Collections.Generic; 
using System.Text;
using System.IO;

namespace Jaltevik
{
    public class Exif
    {
        //----------------------------------------------------------------------------------------
        //-- Constructors                                                                       --
        //----------------------------------------------------------------------------------------
        public Exif( string tFileName )
        {
            // Kept because WriteFile reopens the original file to copy its image data around the
            // new segment.
            m_tFileName = tFileName;
            
            // Each IfdType cast to int indexes the five-slot m_tIfdList. CreateApp1Segment writes
            // the IFDs in array order, but its pointer offsets assume the layout IFD0, Exif, GPS,
            // interoperability, IFD1. The enum's integer values must therefore follow that
            // sequence.
            m_tIfdList[ (int)IfdType.IFD0 ] = new Ifd( IfdType.IFD0 ) ;
            m_tIfdList[ (int)IfdType.EXIF_IFD ] = new Ifd( IfdType.EXIF_IFD );
            m_tIfdList[ (int)IfdType.GPS_IFD ] = new Ifd( IfdType.GPS_IFD );
            m_tIfdList[ (int)IfdType.INTEROPERABILITY_IFD ] = new Ifd( IfdType.INTEROPERABILITY_IFD );
            m_tIfdList[ (int)IfdType.IFD1 ] = new Ifd( IfdType.IFD1 );
            
            // The order matters: parsing reads m_tBuffer, which ReadApp1Segment fills. If no APP1
            // segment was found, ParseExifData returns at once and every list stays empty.
            ReadApp1Segment();
            ParseExifData();
            
        }

        //----------------------------------------------------------------------------------------
        //-- Destructors                                                                        --
        //----------------------------------------------------------------------------------------
        ~Exif()
        {
            if( m_tBuffer != null )
            {
                m_tBuffer = null;
            }
        }
        
        //----------------------------------------------------------------------------------------
        //-- Class Methods                                                                      --
        //----------------------------------------------------------------------------------------
        public byte[] ConvertToAscii( string tString )
        {
            // Returns the ASCII bytes plus a terminating zero, so "GPS" becomes 4 bytes. The
            // encoder replaces non-ASCII characters with its fallback character.
            byte[] pAscii = new byte[ tString.Length + 1];
            Encoding.ASCII.GetBytes( tString, 0, tString.Length, pAscii, 0 );
            pAscii[ tString.Length ] = 0;
            return pAscii;
        }

        public byte[] ConvertToRational( uint[] tUintBuffer )
        {
            int i = 0;

            // Each uint becomes four bytes, least significant first. This is the little-endian
            // form in which tag values are kept in memory. A rational is a numerator and
            // denominator pair, so {1, 2} yields 8 bytes.
            byte[] pRational = new byte[ tUintBuffer.Length * 4 ];

            foreach( uint tValue in tUintBuffer )
            {
                pRational[i++] = (byte)(tValue);
                pRational[i++] = (byte)(tValue >> 8);
                pRational[i++] = (byte)(tValue >> 16);
                pRational[i++] = (byte)(tValue >> 24);
            }

            return pRational;
        }

        public byte[] ConvertToUnicode( string tString )
        {
            // Eight header bytes come before the UTF-16 little-endian text; for example, "ab"
            // gives 8 + 4 = 12 bytes.
            byte[] pUnicode = new byte[ Encoding.Unicode.GetByteCount( tString ) + 8] ;
            
            pUnicode[0] = 85; //'U';
            pUnicode[1] = 78; //'N';
            pUnicode[2] = 73; //'I';
            pUnicode[3] = 67; //'C';
            pUnicode[4] = 79; //'O';
            pUnicode[5] = 68; //'D';
            pUnicode[6] = 69; //'E';
            pUnicode[7] = 0; //'\0';

            Encoding.Unicode.GetBytes( tString, 0, tString.Length, pUnicode, 8 );
            
            return pUnicode;
        }

        /// <summary>
        /// Replaces the tag with the same id in that IFD, or appends a new one to the end of the
        /// list. Always returns 0.
        /// </summary>
        public int AddTag( IfdType tIfdType, TagId tTagId, TagType tTagType, byte[] tTagValue )
        {
            int iReturn = 0;

            Tag tTag = null;
            
            // Check if the tag already exists
            foreach( Tag tExistingTag in m_tIfdList[ (int)tIfdType ].m_tTags )
            {
                if( tExistingTag.m_tId == tTagId )
                {
                    tTag = tExistingTag;
                    break;
                }
            }

            // Tag doesn't exit, add a new one
            if (tTag == null)
            {
                tTag = new Tag();
                m_tIfdList[(int)tIfdType].m_tTags.Add(tTag);
            }
            
            tTag.m_tId = tTagId;
            tTag.m_tType = tTagType;
            // m_iSize is the element count, derived from the byte length and the type. For
            // example, 24 bytes of RATIONAL give 3 and 6 bytes of SHORT give 3. Types not listed
            // get 0.
            switch( tTagType )
            {
                case TagType.BYTE:
                case TagType.ASCII:
                case TagType.UNDEFINED:
                    tTag.m_iSize = tTagValue.Length;
                    break;
                case TagType.SHORT:
                    tTag.m_iSize = tTagValue.Length / 2;
                    break;
                case TagType.LONG:
                case TagType.SLONG:
                    tTag.m_iSize = tTagValue.Length / 4;
                    break;
                case TagType.RATIONAL:
                case TagType.SRATIONAL:
                    tTag.m_iSize = tTagValue.Length / 8;
                    break;
                default:
                    tTag.m_iSize = 0;
                    break;
            }
            tTag.m_tValue = tTagValue;
            tTag.m_iOriginalOffset = 0;
            // Marking the tag modified makes CreateApp1Segment copy any value longer than 4 bytes
            // into the new data area rather than point at an old offset.
            tTag.m_bHasBeenModified = true;

            return iReturn;
        }

        /// <summary>
        /// Removes only the first tag with that id and returns 0 whether or not one was found.
        /// </summary>
        public int RemoveTag( IfdType tIfdType, TagId tTagId )
        {
            int iReturn = 0;
  
            for ( int i = 0; i < m_tIfdList[ (int)tIfdType ].m_tTags.Count; i++ )
            {
                Tag tExifTag = (Tag)m_tIfdList[ (int)tIfdType ].m_tTags[i];
                if( tExifTag.m_tId == tTagId )
                {
                    m_tIfdList[ (int)tIfdType ].m_tTags.RemoveAt( i );
                    break;
                }
            }
            
            return iReturn;
        }

        /// <summary>
        /// Returns the live Tag, so any change to its fields changes what WriteFile writes. Returns
        /// null when the tag is absent.
        /// </summary>
        public Tag GetTag( IfdType tIfdType, TagId tTagId )
        {
            foreach( Tag tExifTag in m_tIfdList[ (int)tIfdType ].m_tTags )
            {
                if( tExifTag.m_tId == tTagId )
                {
                    return tExifTag;
                }
            }
            return null;
        }

        public int ClearIfd( IfdType tIfdType )
        {
            // Clearing a sub-IFD also removes its pointer tag from the parent IFD, so the written
            // file does not point at a directory that is no longer there. IFD0 and IFD1 have no
            // pointer to remove.
            switch( tIfdType )
            {
                case IfdType.EXIF_IFD:
                    RemoveTag( IfdType.IFD0, TagId.ExifIFD );
                    break;
                case IfdType.INTEROPERABILITY_IFD:
                    RemoveTag( IfdType.EXIF_IFD, TagId.InteroperabilityIFD );
                    break;
                case IfdType.GPS_IFD:
                    RemoveTag( IfdType.IFD0, TagId.GPSIFD );
                    break;
                default:
                    break;
            }
            m_tIfdList[ (int)tIfdType ] = new Ifd( tIfdType );
            
            return 0;
        }

        public int WriteFile( string tFileName )
        {
            // m_iApp1Start is the file offset of the FF E1 marker, and m_iApp1Size counts the
            // marker too. Everything before the marker is copied verbatim and the old segment is
            // skipped.
            int  iOffset = m_iApp1Start;
            int  iSize = m_iApp1Size;

            // If there wasn't any APP1 segment dectected, we set the size to 0 and the offset
            // to the sizeof( 0xFFD8 )
            if( iOffset == 0 && iSize == 0 )
            {
                // With no APP1 segment, the new one goes straight after the 2-byte start-of-image
                // marker.
                iOffset = 2;
            }
            
            // Open the source file
            FileStream tOriginalFile = new FileStream( m_tFileName, FileMode.Open, FileAccess.Read );
            
            // Create the target file name if needed
            if( tFileName == null )
            {
                // With a null target name, the copy goes in the source's folder with a "GPS_"
                // prefix, so photo.jpg becomes GPS_photo.jpg.
                tFileName = Path.Combine( Path.GetDirectoryName( m_tFileName ), "GPS_" + Path.GetFileName( m_tFileName ) );
            }
            
            // Open the target file
            FileStream tNewFile = new FileStream( tFileName, FileMode.Create );
            
            byte[] tBuffer = new byte[65536];
            int    iTotalBytes = 0;
            int    iBytes = tBuffer.Length;
            
            // Copy the File until the APP1 segment
            while( iBytes == tBuffer.Length )
            {
                // Each read is capped at the bytes still missing before iOffset, so the loop ends
                // on the first read shorter than the buffer. For example, iOffset 2 reads 2 bytes
                // and stops.
                iBytes = tOriginalFile.Read( tBuffer, 0, Math.Min( tBuffer.Length, iOffset - iTotalBytes ));
                tNewFile.Write( tBuffer, 0, iBytes );
                iTotalBytes += iBytes;
            }

            byte[] tOriginalApp1SegmentBuffer = null;
            // The stream now sits on the APP1 marker. Skipping 10 bytes passes the marker, the
            // length and the six identifier bytes, so reading starts at the TIFF header.
            if( iSize > 0 )
            {
                // get the buffer from the original APP1 segment
                if( m_iIfd0Offset == 8 ) 
                {
                    tOriginalApp1SegmentBuffer = new byte[ iSize - 10 ];
                    tOriginalFile.Seek( 10, SeekOrigin.Current );
                    tOriginalFile.Read( tOriginalApp1SegmentBuffer, 0, iSize - 10 );
                }
                else if( m_iIfd0Offset > 8 )
                {
                    tOriginalApp1SegmentBuffer = new byte[ m_iIfd0Offset ];
                    tOriginalFile.Seek( 10, SeekOrigin.Current );
                    tOriginalFile.Read( tOriginalApp1SegmentBuffer, 0, m_iIfd0Offset );
                    tOriginalFile.Seek( iSize - 10 - m_iIfd0Offset, SeekOrigin.Current );
                }
            }

            // Create the new APP1 buffer
            byte[] tNewApp1SegmentBuffer = CreateApp1Segment( ref tOriginalApp1SegmentBuffer );
            
            // Write the APP1 buffer
            if( tNewApp1SegmentBuffer != null )
            {
                tNewFile.Write( tNewApp1SegmentBuffer, 0, tNewApp1SegmentBuffer.Length );
            }
            
            // Write the rest of the original file
            iBytes = tBuffer.Length;
            iTotalBytes = 0;
            while( iBytes == tBuffer.Length )
            {
                iBytes = tOriginalFile.Read( tBuffer, 0, tBuffer.Length );
                tNewFile.Write( tBuffer, 0, iBytes );
                iTotalBytes += iBytes;
            }

            tNewFile.Flush();
            
            // Close  the files
            tNewFile.Close();
            tOriginalFile.Close();
            
            return 0;
        }
    
        //----------------------------------------------------------------------------------------
        //-- Class Members                                                                       --
        //----------------------------------------------------------------------------------------
        private byte[] CreateApp1Segment( ref byte[] tOriginalApp1SegmentBuffer )
        {
            // Builds the new segment in this order: 10 bytes of marker, length and identifier; the
            // TIFF header area (the kept original bytes, or 8 new header bytes); then each
            // non-empty IFD in array order, each taking ModifiedSize bytes. TIFF offsets count
            // from buffer index 10, hence the many plus or minus 10 adjustments.
            int iIndex = 0;
            int iSize = 10;
            int iAppIfdSize = tOriginalApp1SegmentBuffer == null ? 8 : tOriginalApp1SegmentBuffer.Length;
            
            // Byte order, fixed field, header IFD, app1 field
            iSize += iAppIfdSize;

            iSize += m_tIfdList[ (int)IfdType.IFD0 ].ModifiedSize;
            iSize += m_tIfdList[ (int)IfdType.EXIF_IFD ].ModifiedSize;
            iSize += m_tIfdList[ (int)IfdType.GPS_IFD ].ModifiedSize;
            iSize += m_tIfdList[ (int)IfdType.INTEROPERABILITY_IFD ].ModifiedSize;
            iSize += m_tIfdList[ (int)IfdType.IFD1 ].ModifiedSize;

            // When every IFD's ModifiedSize is 0, there is nothing to write.
            if( iSize == iAppIfdSize + 10 )
            {
                return null;
            }

            byte[] tAppBuffer = new byte[ iSize ];
            
            // Copy the original app1 segment Ifd0, excuding it's header
            if( tOriginalApp1SegmentBuffer != null )
            {
                // The kept bytes are copied before the header is written. The header written next
                // at indexes 10 to 17 therefore overwrites their first 8 bytes, the original TIFF
                // header.
                tOriginalApp1SegmentBuffer.CopyTo( tAppBuffer, 10 );
            }
            
            // Write App1 Field
            tAppBuffer[ iIndex++ ] = 0xFF;                      // Marker Identifier
            tAppBuffer[ iIndex++ ] = 0xE1;                      // APP1 Field

            // The JPEG length field counts itself but not the marker, and is always big-endian.
            // For example, iSize 1000 is written as 998, the bytes 0x03 0xE6.
            tAppBuffer[ iIndex++ ] = (byte)((iSize - 2) >> 8);  // Size
            tAppBuffer[ iIndex++ ] = (byte)((iSize - 2) & 0xFF);

            tAppBuffer[ iIndex++ ] = (byte)'E';                 // Image Identifier
            tAppBuffer[ iIndex++ ] = (byte)'x';
            tAppBuffer[ iIndex++ ] = (byte)'i';
            tAppBuffer[ iIndex++ ] = (byte)'f';
            tAppBuffer[ iIndex++ ] = (byte)'\0';
            tAppBuffer[ iIndex++ ] = (byte)'\0';
            
            // Header TIFF
            tAppBuffer[ iIndex++ ] = (byte)( m_tTiffInfo.m_bLittleEndian ? 'I' : 'M'); // Byte Order
            tAppBuffer[ iIndex++ ] = (byte)( m_tTiffInfo.m_bLittleEndian ? 'I' : 'M');
            
            WriteWord( ref tAppBuffer, ref iIndex, 42 );             // Fixed value
            // IFD0 starts right after the kept region. With no kept bytes it sits at TIFF offset
            // 8, which is buffer index 18.
            WriteLong( ref tAppBuffer, ref iIndex, iAppIfdSize );  // Ifd0 offset
            
            // Write App1 Ifd0 
            iIndex += iAppIfdSize - 8;
            
            // Write Exif tags
            foreach( Ifd tIfd in m_tIfdList )
            {
                if( tIfd.m_tTags.Count == 0 ) 
                    continue;
                // The TIFF-relative offset where this IFD's data area starts, which is
                // ExtensionOffset bytes past the IFD's own start. Adding 10 turns it back into a
                // buffer index when copying.
                int iExtIndex = tIfd.ExtensionOffset + iIndex - 10;
                int iOffset;
                // Number of Directory entries
                WriteWord( ref tAppBuffer, ref iIndex, tIfd.m_tTags.Count );
                
                foreach( Tag tExifTag in tIfd.m_tTags )
                {
                    Tag tExifTagBigEndian;
                    switch (tExifTag.m_tId)
                    {
                        case TagId.ExifIFD:
                            // Rewrites the pointer tags to where each child IFD lands in the new
                            // layout, changing the stored tag values in place. For example,
                            // iAppIfdSize 8 with an IFD0 ModifiedSize of 100 puts the Exif IFD at
                            // offset 108.
                            iOffset = iAppIfdSize + m_tIfdList[(int)IfdType.IFD0].ModifiedSize;
                            tExifTag.m_tValue[0] = (byte)(iOffset);
                            tExifTag.m_tValue[1] = (byte)(iOffset >> 8);
                            tExifTag.m_tValue[2] = (byte)(iOffset >> 16);
                            tExifTag.m_tValue[3] = (byte)(iOffset >> 24);
                            break;
                        case TagId.InteroperabilityIFD:
                            iOffset = iAppIfdSize + m_tIfdList[(int)IfdType.IFD0].ModifiedSize + m_tIfdList[(int)IfdType.EXIF_IFD].ModifiedSize + m_tIfdList[(int)IfdType.GPS_IFD].ModifiedSize;
                            tExifTag.m_tValue[0] = (byte)(iOffset);
                            tExifTag.m_tValue[1] = (byte)(iOffset >> 8);
                            tExifTag.m_tValue[2] = (byte)(iOffset >> 16);
                            tExifTag.m_tValue[3] = (byte)(iOffset >> 24);
                            break;
                        case TagId.GPSIFD:
                            iOffset = iAppIfdSize + m_tIfdList[(int)IfdType.IFD0].ModifiedSize + m_tIfdList[(int)IfdType.EXIF_IFD].ModifiedSize;
                            tExifTag.m_tValue[0] = (byte)(iOffset);
                            tExifTag.m_tValue[1] = (byte)(iOffset >> 8);
                            tExifTag.m_tValue[2] = (byte)(iOffset >> 16);
                            tExifTag.m_tValue[3] = (byte)(iOffset >> 24);
                            break;
                    }

                    // Each directory entry is 12 bytes: id, type, count, then 4 bytes holding
                    // either the value or an offset.
                    WriteWord( ref tAppBuffer, ref iIndex, (int)tExifTag.m_tId );
                    WriteWord( ref tAppBuffer, ref iIndex, (int)tExifTag.m_tType );
                    WriteLong( ref tAppBuffer, ref iIndex, tExifTag.m_iSize );
                    
                    // For big-endian files a copy is converted, so the tags in memory stay
                    // little-endian and the method can run again.
                    tExifTagBigEndian = tExifTag;
                    
                    if( m_tTiffInfo.m_bLittleEndian == false )
                    {
                        // Convert a copy of the tag to big endian value, so the tag itself stays as read
                        tExifTagBigEndian = new Tag();
                        tExifTagBigEndian.m_tType = tExifTag.m_tType;
                        tExifTagBigEndian.m_iSize = tExifTag.m_iSize;
                        tExifTagBigEndian.m_tValue = (byte[])tExifTag.m_tValue.Clone();
                        ConvertEndian( ref tExifTagBigEndian );
                    }
                    
                    // Values of up to 4 bytes sit inside the entry. The index still moves by 4, so
                    // every entry stays 12 bytes.
                    if( tExifTag.SizeInBytes <= 4 )
                    {                    
                        // Copy the data in the offset location
                        Array.Copy( tExifTagBigEndian.m_tValue, 0, tAppBuffer, iIndex, tExifTag.SizeInBytes );
                        iIndex += 4;
                    }
                    else
                    {
                        // Modified long values are copied into this IFD's data area. An unmodified
                        // one keeps its original offset, which points into the kept original
                        // bytes.
                        if( tExifTag.m_bHasBeenModified == true )
                        {
                            WriteLong( ref tAppBuffer, ref iIndex, iExtIndex ); // Offset to data area
                            // Copy the data in the data extension area
                            Array.Copy( tExifTagBigEndian.m_tValue, 0, tAppBuffer, iExtIndex + 10, tExifTag.SizeInBytes );
                            iExtIndex += tExifTag.SizeInBytes; // Update the data extension index
                        }
                        else
                        {
                            // This value will be updated later
                            WriteLong( ref tAppBuffer, ref iIndex, tExifTag.m_iOriginalOffset );
                        }
                    }

                }
                
                // Update the next Ifd offset

                int iNextIfdOffset = 0;
                // Thumbnail ?
                if( tIfd.m_tIfdType == IfdType.IFD0 && m_tIfdList[ (int)IfdType.IFD1 ].ModifiedSize > 0 )
                {
                    iNextIfdOffset += iAppIfdSize;
                    iNextIfdOffset += m_tIfdList[ (int)IfdType.IFD0 ].ModifiedSize;
                    iNextIfdOffset += m_tIfdList[ (int)IfdType.EXIF_IFD ].ModifiedSize;
                    iNextIfdOffset += m_tIfdList[ (int)IfdType.GPS_IFD ].ModifiedSize;
                    iNextIfdOffset += m_tIfdList[ (int)IfdType.INTEROPERABILITY_IFD ].ModifiedSize;
                }
                
                WriteLong( ref tAppBuffer, ref iIndex, iNextIfdOffset );
                
                // After the entries, iIndex is ExtensionOffset past the IFD's start, so this jump
                // lands on the next IFD. It relies on ExtensionOffset being the size of the entry
                // table.
                iIndex += tIfd.ModifiedSize - tIfd.ExtensionOffset;
            }
            
            return tAppBuffer;
        }

        private void ReadApp1Segment()
        {
            bool bApp1Found = false;
            int iReadByte = 0;
            
            // Scans for the first FF byte that is directly followed by E1.
            FileStream tFile = new FileStream( m_tFileName, FileMode.Open, FileAccess.Read );
            
            // Find the APP1 segment. The APP1 segment should be right after the SOI
            do
            {
                iReadByte = tFile.ReadByte();
                if( iReadByte == -1 )
                {
                    break;
                }
                if( iReadByte == 0xFF )
                {
                    iReadByte = tFile.ReadByte();
                    if( iReadByte == -1 )
                    {
                        break;
                    }
                    if( iReadByte == 0xE1 )
                    {
                        bApp1Found = true;
                        break;
                    }
                }
            } while( iReadByte != -1 );

            if( bApp1Found == true )
            {
                // APP1 Found
                // Read the size
                int iApp1Size1 = tFile.ReadByte();
                if( iApp1Size1 != -1 )
                {
                    int iApp1Size2 = tFile.ReadByte();
                    if( iApp1Size2 != -1 )
                    {
                        // Position is just past the two length bytes, so subtracting 4 backs up to
                        // the marker. The length field is big-endian; for example, 0x12 0x34 gives
                        // 4660, and 4662 once the marker bytes are added.
                        m_iApp1Start = (int)tFile.Position - 4;
                        m_iApp1Size  = iApp1Size1 * 256 + iApp1Size2 + 2;
                
                        // Read the APP1 segment
                        m_tBuffer = new byte[iApp1Size1 * 256 + iApp1Size2];
                        // m_tBuffer starts at the identifier, so the TIFF header is at buffer
                        // index 6.
                        tFile.Read( m_tBuffer, 0, iApp1Size1 * 256 + iApp1Size2 );
                    }
                }
            }
            tFile.Close();
        }

        private void ParseExifData()
        {
            if( m_tBuffer == null ) return;
            int iIndex = 0;
            
            if( 
                (m_tBuffer[iIndex + 0] == 'E') && ( m_tBuffer[iIndex + 1] == 'x') && 
                (m_tBuffer[iIndex + 2] == 'i') && ( m_tBuffer[iIndex + 3] == 'f') && ( m_tBuffer[iIndex + 4] == '\0')
            )
            {
                // Skips the identifier with both of its zero bytes. From here on, buffer index =
                // TIFF offset + 6.
                iIndex += 6;
                
                //---- Get TIFF Header
                // Byte Ordering
                if( m_tBuffer[iIndex] == 'I' && m_tBuffer[iIndex + 1] == 'I' )
                {
                    // Little Endian (Intel Format)
                    m_tTiffInfo.m_bLittleEndian = true;
                }
                else if( m_tBuffer[iIndex] == 'M' && m_tBuffer[iIndex + 1] == 'M' )
                {
                    // big Endian (Motorola Format)
                    m_tTiffInfo.m_bLittleEndian = false;
                }
                else
                {
                    // Unknown Byte Order
                    m_tTiffInfo = null;
                    // An unknown byte order stops parsing and leaves every list empty.
                    return;
                }
                // After the version and the IFD0 offset are read, iIndex is 14. m_iIfd0Offset +
                // iIndex - 8 therefore equals m_iIfd0Offset + 6; for example, offset 8 gives
                // buffer index 14.
                iIndex += 2;
                
                // Version Number (42 fixed)
                m_tTiffInfo.m_iVersionNumber = ReadWord( ref m_tBuffer, ref iIndex ); 
                
                // offset (in bytes) for the first Ifd
                m_iIfd0Offset = ReadLong( ref m_tBuffer, ref iIndex );
                
                // Ifd0 
                ReadIfd( ref m_tBuffer, m_iIfd0Offset + iIndex - 8, ref m_tIfdList[ (int)IfdType.IFD0 ].m_tTags );

                // Runs after the IFD walk, because reading IFD0's tags sets the thumbnail offset
                // and length.
                ReadThumbnail( ref m_tBuffer );
            }
        }
        
        /// <summary>
        /// Reads one IFD at buffer index iIndex into tTags and recurses into the Exif, GPS and
        /// interoperability pointers. For IFD0 only, it also follows the next-IFD link into IFD1.
        /// </summary>
        private void ReadIfd( ref byte[] tBuffer, int iIndex, ref System.Collections.ArrayList tTags )
        {
            // Each IFD is read only once, even if several offsets point to it
            if( m_tReadIfdTags.Contains( tTags ) )
            {
                return;
            }
            // The check uses list identity, so a pointer back to an IFD already read cannot start
            // an endless recursion.
            m_tReadIfdTags.Add( tTags );

            // Number of tags
            int iNbTags = ReadWord( ref tBuffer, ref iIndex );
            
            // Read all the tags
            for( int i = 0; i < iNbTags; i++ )
            {
                Tag tExifTag = new Tag();

                // Tag Id
                tExifTag.m_tId = (TagId)ReadWord( ref tBuffer, ref iIndex );
                // Tag type
                tExifTag.m_tType = (TagType)ReadWord( ref tBuffer, ref iIndex );
                // Tag size
                tExifTag.m_iSize = ReadLong( ref tBuffer, ref iIndex );
                tExifTag.m_bHasBeenModified = false;

                // The tag value is stored on less than 4 bytes
                if( tExifTag.SizeInBytes <= 4 )
                {
                    // Tag value
                    tExifTag.m_tValue = new byte[ tExifTag.SizeInBytes ];
                    // Short values are copied from the 4-byte field before ReadLong moves past it.
                    // m_iOriginalOffset then holds the whole field as a number, which is where the
                    // thumbnail length comes from.
                    Array.Copy(  tBuffer, iIndex, tExifTag.m_tValue, 0, tExifTag.SizeInBytes );
                    // Tag offset
                    tExifTag.m_iOriginalOffset = ReadLong( ref tBuffer, ref iIndex );
                }
                else
                {
                    // Tag offset
                    tExifTag.m_iOriginalOffset = ReadLong( ref tBuffer, ref iIndex );
                    // An offset or size outside the segment throws ArgumentException, which
                    // reaches the caller of the constructor.
                    CheckRange( tBuffer, tExifTag.m_iOriginalOffset + 6, tExifTag.SizeInBytes );
                    // Tag value
                    tExifTag.m_tValue = new byte[ tExifTag.SizeInBytes ];
                    Array.Copy(  tBuffer, tExifTag.m_iOriginalOffset + 6, tExifTag.m_tValue, 0, tExifTag.SizeInBytes );
                    // A value counts as modified only when IFD0 does not start at 8 and the value
                    // lies at or after IFD0. Those bytes fall outside the region WriteFile keeps,
                    // so they must be written out again.
                    tExifTag.m_bHasBeenModified = m_iIfd0Offset > 8 && tExifTag.m_iOriginalOffset >= m_iIfd0Offset;
                }

                // Convert the value according to Endian mode
                if( m_tTiffInfo.m_bLittleEndian == false )
                {
                    // Values are stored little-endian in memory whatever the file's byte order.
                    ConvertEndian( ref tExifTag );
                }

                switch (tExifTag.m_tId)
                {
                    case TagId.ExifIFD:
                        ReadIfd(ref tBuffer, tExifTag.m_iOriginalOffset + 6, ref m_tIfdList[(int)IfdType.EXIF_IFD].m_tTags);
                        break;
                    case TagId.JPEGInterchangeFormat:
                        // The thumbnail offset becomes a buffer index (+6). The length is the raw
                        // field value.
                        m_iThumbnailOffset = tExifTag.m_iOriginalOffset + 6;
                        break;
                    case TagId.JPEGInterchangeFormatLength:
                        m_iThumbnailSize = tExifTag.m_iOriginalOffset;
                        break;
                    case TagId.GPSIFD:
                        ReadIfd(ref tBuffer, tExifTag.m_iOriginalOffset + 6, ref m_tIfdList[(int)IfdType.GPS_IFD].m_tTags);
                        break;
                    case TagId.InteroperabilityIFD:
                        ReadIfd(ref tBuffer, tExifTag.m_iOriginalOffset + 6, ref m_tIfdList[(int)IfdType.INTEROPERABILITY_IFD].m_tTags);
                        break;
                    default:
                        break;
                }

                // Add the Exif Tag to the list
                tTags.Add( tExifTag );
            }
            // Read the offset to the next Ifd
            int iIfdOffset = ReadLong( ref tBuffer, ref iIndex );
            
            // Create IFD1 only if this IFD is IFD0 and Thumbnail exist
            if( iIfdOffset != 0 && tTags == m_tIfdList[(int)IfdType.IFD0].m_tTags )
            {
                // Only IFD0's next-IFD link is followed, and it always fills the IFD1 list.
                ReadIfd( ref tBuffer, iIfdOffset + 6, ref m_tIfdList[ (int)IfdType.IFD1 ].m_tTags );
            }
        }

        private void ReadThumbnail( ref byte[] tBuffer )
        {
            // Both values must be nonzero; the copied bytes are kept in m_tThumbnailBuffer.
            if( m_iThumbnailOffset != 0 && m_iThumbnailSize != 0 )
            {
                CheckRange( tBuffer, m_iThumbnailOffset, m_iThumbnailSize );
                m_tThumbnailBuffer = new byte[ m_iThumbnailSize ];
                Array.Copy( tBuffer, m_iThumbnailOffset, m_tThumbnailBuffer, 0, m_iThumbnailSize );
            }
        }

        private void CheckRange( byte[] tBuffer, int iOffset, int iLength )
        {
            // Written as iOffset > Length - iLength so that adding offset and length cannot
            // overflow. For example, length 100, offset 90 and size 20 give 90 > 80, which throws.
            if( iOffset < 0 || iLength < 0 || iOffset > tBuffer.Length - iLength )
            {
                throw new ArgumentException( "Exif offset or size outside of the APP1 segment" );
            }
        }

        private int ReadWord( ref byte[] tBuffer, ref int iIndex )
        {
            int iValue = 0;
            
            if( m_tTiffInfo.m_bLittleEndian == true )
            {
                // Example: the bytes 2A 00 give 42 in little-endian; big-endian reads 00 2A as 42.
                iValue = ( tBuffer[ iIndex + 1 ] << 8 ) + tBuffer[ iIndex ];
            }
            else
            {
                iValue = ( tBuffer[ iIndex ] << 8 ) + tBuffer[ iIndex + 1 ];
            }

            iIndex += 2;
            return iValue;            
        }

        private void WriteWord( ref byte[] tBuffer, ref int iIndex, int iValue )
        {
            if( m_tTiffInfo.m_bLittleEndian == true )
            {
                tBuffer[ iIndex++ ] = (byte)(iValue);
                tBuffer[ iIndex++ ] = (byte)(iValue >> 8);
            }
            else
            {
                tBuffer[ iIndex++ ] = (byte)(iValue >> 8);
                tBuffer[ iIndex++ ] = (byte)(iValue);
            }
        }

        private int ReadLong( ref byte[] tBuffer, ref int iIndex )
        {
            int iValue = 0;
            
            if( m_tTiffInfo.m_bLittleEndian == true )
            {
                // A first byte of 0x80 or more in the file's order gives a negative int.
                iValue = ( tBuffer[ iIndex + 3 ] << 24 ) + ( tBuffer[ iIndex + 2 ] << 16 ) + ( tBuffer[ iIndex + 1 ] << 8 )+ tBuffer[ iIndex ];
            }
            else
            {
                iValue = ( tBuffer[ iIndex]  << 24 ) + ( tBuffer[ iIndex + 1 ] << 16 ) + ( tBuffer[ iIndex + 2 ] << 8 ) + tBuffer[ iIndex + 3 ];
            }
            

            iIndex += 4;
            return iValue;  
        }

        private void WriteLong( ref byte[] tBuffer, ref int iIndex, int iValue )
        {
            if( m_tTiffInfo.m_bLittleEndian == true )
            {
                tBuffer[ iIndex++ ] = (byte)(iValue);
                tBuffer[ iIndex++ ] = (byte)(iValue >> 8);
                tBuffer[ iIndex++ ] = (byte)(iValue >> 16);
                tBuffer[ iIndex++ ] = (byte)(iValue >> 24);
            }
            else
            {
                tBuffer[ iIndex++ ] = (byte)(iValue >> 24);
                tBuffer[ iIndex++ ] = (byte)(iValue >> 16);
                tBuffer[ iIndex++ ] = (byte)(iValue >> 8);
                tBuffer[ iIndex++ ] = (byte)(iValue);
            }
        }

        /// <summary>
        /// Swaps each element in place between byte orders. Rationals swap each 4-byte half
        /// separately, so the numerator stays first. BYTE, ASCII, UNDEFINED and other types are
        /// left as they are.
        /// </summary>
        private void ConvertEndian( ref Tag tExifTag )
        {
            int i = 0;
            byte[] pBuffer = new byte[8];
   
            
            switch( tExifTag.m_tType )
            {
                
                    case TagType.SHORT:
                    // Swap every 2 bytes
                    for( i = 0; i < tExifTag.SizeInBytes; i += 2 )
                    {
                        pBuffer[0] = tExifTag.m_tValue[ i + 1 ];
                        pBuffer[1] = tExifTag.m_tValue[ i ];
                        
                        tExifTag.m_tValue[ i ] = pBuffer[0];
                        tExifTag.m_tValue[ i + 1 ] = pBuffer[1];
                    }
                    break;
                 case TagType.LONG:
                case TagType.SLONG:
                    // Swap every 4 bytes
                    for( i = 0; i < tExifTag.SizeInBytes; i += 4 )
                    {
                        pBuffer[0] = tExifTag.m_tValue[ i + 3 ];
                        pBuffer[1] = tExifTag.m_tValue[ i + 2 ];
                        pBuffer[2] = tExifTag.m_tValue[ i + 1 ];
                        pBuffer[3] = tExifTag.m_tValue[ i ];
                        
                        tExifTag.m_tValue[ i  ] = pBuffer[0];
                        tExifTag.m_tValue[ i + 1 ] = pBuffer[1];
                        tExifTag.m_tValue[ i + 2 ] = pBuffer[2];
                        tExifTag.m_tValue[ i + 3 ] = pBuffer[3];
                    }
                    break;
                 case TagType.RATIONAL:
                case TagType.SRATIONAL:
                    // Swap every 8 bytes
                    for( i = 0; i < tExifTag.SizeInBytes; i += 8 )
                    {
                        pBuffer[0] = tExifTag.m_tValue[ i + 3 ];
                        pBuffer[1] = tExifTag.m_tValue[ i + 2 ];
                        pBuffer[2] = tExifTag.m_tValue[ i + 1 ];
                        pBuffer[3] = tExifTag.m_tValue[ i ];
                        pBuffer[4] = tExifTag.m_tValue[ i + 7 ];
                        pBuffer[5] = tExifTag.m_tValue[ i + 6 ];
                        pBuffer[6] = tExifTag.m_tValue[ i + 5 ];
                        pBuffer[7] = tExifTag.m_tValue[ i + 4 ];
                        
                        tExifTag.m_tValue[ i  ] = pBuffer[0];
                        tExifTag.m_tValue[ i + 1 ] = pBuffer[1];
                        tExifTag.m_tValue[ i + 2 ] = pBuffer[2];
                        tExifTag.m_tValue[ i + 3 ] = pBuffer[3];
                        tExifTag.m_tValue[ i + 4 ] = pBuffer[4];
                        tExifTag.m_tValue[ i + 5 ] = pBuffer[5];
                        tExifTag.m_tValue[ i + 6 ] = pBuffer[6];
                        tExifTag.m_tValue[ i + 7 ] = pBuffer[7];
                    }
                    break;
                default:
                    break;
            }
        }
        //----------------------------------------------------------------------------------------
        //-- Class Variables                                                                       --
        //----------------------------------------------------------------------------------------
        private string m_tFileName = "";
        /// <summary>
        /// The APP1 contents from the identifier onward, holding exactly as many bytes as the
        /// length field states.
        /// </summary>
        private byte[] m_tBuffer;

        private TiffInfo m_tTiffInfo = new TiffInfo();
        public Ifd[] m_tIfdList = new Ifd[5];
        /// <summary>
        /// The tag lists already filled by ReadIfd; their identity stops any IFD from being read
        /// twice.
        /// </summary>
        private System.Collections.ArrayList m_tReadIfdTags = new System.Collections.ArrayList();

        /// <summary>
        /// A buffer index into m_tBuffer, not a TIFF offset.
        /// </summary>
        private int m_iThumbnailOffset = 0;
        private int m_iThumbnailSize = 0;
        /// <summary>
        /// Start 0 together with size 0 means no APP1 segment was found.
        /// </summary>
        private int m_iApp1Start = 0;
        private int m_iApp1Size = 0;
        /// <summary>
        /// The IFD0 offset counted from the TIFF header. When above 8, it is also the number of
        /// original bytes WriteFile keeps.
        /// </summary>
        private int m_iIfd0Offset;
        
        public byte[] m_tThumbnailBuffer;
    }

}
