/*
 * Holds one tag's id, type, element count and raw value bytes. It derives the byte length of the
 * value from the type and formats the bytes as text. Multi-byte numbers are read with the first
 * byte as the least significant.
 */
using System.Text;

namespace Jaltevik
{
	//=============================================================================
	//	Tag
	//=============================================================================
	public class Tag
	{
		public TagId		m_tId;			//the id of the tag
		public TagType		m_tType;		//the type of the tag
		public int			m_iSize;		//number of elements
		public byte[]		m_tValue;		//value in byte array or address of a string

		public int			m_iOriginalOffset;	//used to parse exif data
		public bool			m_bHasBeenModified;	//used to calculate asize of the app1 data

		/// <summary>
		/// Multiplies the element count by the width of the type: 1 byte for BYTE, ASCII and
		/// UNDEFINED, 2 for SHORT, 4 for LONG and SLONG, and 8 for RATIONAL and SRATIONAL. For
		/// example 3 RATIONALs give 24 bytes, and unknown types give 0. Ifd compares this against
		/// 4.
		/// </summary>
		public int SizeInBytes
		{
			get
			{
				switch (m_tType)
				{
					case TagType.BYTE:
					case TagType.ASCII:
					case TagType.UNDEFINED:	return m_iSize;
					case TagType.SHORT:		return (m_iSize * 2);
					case TagType.LONG:
					case TagType.SLONG:		return (m_iSize * 4);
					case TagType.RATIONAL:
					case TagType.SRATIONAL:	return (m_iSize * 8);
					default:				return 0;
				}
			}
		}

		public string ValueString
		{
			get
			{
				int		iCnt = 0;
				string	sVal="";
				// Unknown types fall through and give an empty string.
				switch (m_tType)
				{
					case TagType.BYTE:
					case TagType.UNDEFINED:	
						for (iCnt = 0; iCnt < m_iSize; iCnt++)
						{
							if (iCnt != 0) sVal += " ";
							// Bytes from 32 to 0xB0 are shown quoted and others as two-digit hex,
							// so {0x41, 0x05} gives "'A' 0x05".
							if (m_tValue[iCnt] >= 32 && m_tValue[iCnt] <= 0xB0)
							{
								sVal += "'" + Encoding.ASCII.GetString(m_tValue, iCnt, 1) + "'";
							}
							else
							{
								sVal += "0x" + m_tValue[iCnt].ToString("x2");
							}
						}
						break;
						
					case TagType.ASCII:
						for (iCnt = 0; iCnt < m_iSize; iCnt++)
						{
							// The text ends at the first zero byte or after m_iSize bytes.
							if (m_tValue[iCnt] == 0) break;
						}
						sVal = Encoding.ASCII.GetString(m_tValue, 0, iCnt);
						break;

					case TagType.SHORT:
						for (iCnt = 0; iCnt < SizeInBytes; iCnt += 2)
						{
							if (iCnt != 0) sVal += " ";
							// The bytes 0x34, 0x12 give 4660.
							sVal += ((m_tValue[iCnt + 1] << 8) |
									 (m_tValue[iCnt + 0])).ToString();
						}
						break;

					case TagType.LONG:
						for (iCnt = 0; iCnt < SizeInBytes; iCnt += 4)
						{
							if (iCnt != 0) sVal += " ";
							// The uint casts keep values with the top bit set positive.
							sVal += (	((uint)m_tValue[iCnt + 3] << 24) |
										((uint)m_tValue[iCnt + 2] << 16) |
										((uint)m_tValue[iCnt + 1] << 8) |
										((uint)m_tValue[iCnt + 0])).ToString();
						}
						break;

					case TagType.SLONG:
						for (iCnt = 0; iCnt < SizeInBytes; iCnt += 4)
						{
							if (iCnt != 0) sVal += " ";
							// Without casts the result is an int, so FF FF FF FF gives -1.
							sVal += ((
									(m_tValue[iCnt + 3] << 24) |
									(m_tValue[iCnt + 2] << 16) |
									(m_tValue[iCnt + 1] << 8) |
									(m_tValue[iCnt + 0]))).ToString();
						}
						break;

					case TagType.RATIONAL:
						for (iCnt = 0; iCnt < SizeInBytes; iCnt += 8)
						{
							if (iCnt != 0) sVal += " ";
							// The numerator comes from the first 4 bytes and the denominator from
							// the next 4, printed undivided, so 72,0,0,0,1,0,0,0 gives "72/1".
							sVal += (	((uint)m_tValue[iCnt + 3] << 24) |
										((uint)m_tValue[iCnt + 2] << 16) |
										((uint)m_tValue[iCnt + 1] << 8) |
										((uint)m_tValue[iCnt + 0])).ToString();
							sVal += "/";
							sVal += (	((uint)m_tValue[iCnt + 7] << 24) |
										((uint)m_tValue[iCnt + 6] << 16) |
										((uint)m_tValue[iCnt + 5] << 8) |
										((uint)m_tValue[iCnt + 4])).ToString();
						}
						break;

					case TagType.SRATIONAL:
						for (iCnt = 0; iCnt < SizeInBytes; iCnt += 8)
						{
							if (iCnt != 0) sVal += " ";
							// Same layout as RATIONAL, but both halves are signed.
							sVal += ((
									(m_tValue[iCnt + 3] << 24) |
									(m_tValue[iCnt + 2] << 16) |
									(m_tValue[iCnt + 1] << 8) |
									(m_tValue[iCnt + 0]))).ToString();
							sVal += "/";
							sVal += ((
									(m_tValue[iCnt + 7] << 24) |
									(m_tValue[iCnt + 6] << 16) |
									(m_tValue[iCnt + 5] << 8) |
									(m_tValue[iCnt + 4]))).ToString();
						}
						break;
				}
				return sVal;
			}
		}
	}

}
