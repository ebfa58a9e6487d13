/*
 * Holds a TIFF header's byte order and version, defaulting to little-endian and version 0.
 */
namespace Jaltevik
{
	internal class TiffInfo
	{
		public bool m_bLittleEndian;
		public int	m_iVersionNumber;

		public TiffInfo()
		{
			m_bLittleEndian = true;
			m_iVersionNumber = 0;
		}
	}
}
