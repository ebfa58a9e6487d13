/*
 * Describes one image file directory as a type plus a list of Tag objects and derives byte sizes
 * from those tags. Size counts every entry and every out-of-entry value, ModifiedSize counts all
 * entries but only modified tags' large values, and ExtensionOffset gives where value data starts
 * after the entries.
 */
namespace Jaltevik
{
    public class Ifd
    {
        public IfdType m_tIfdType = IfdType.UNDEFINED;
        public System.Collections.ArrayList m_tTags = new System.Collections.ArrayList();

        public Ifd(IfdType tIfdType)
        {
            m_tIfdType = tIfdType;
        }

        public int Size
        {
            get
            {
                if (m_tTags.Count == 0) return 0;

                //von pos zu offset
                int iSize = 6;
                foreach (Tag tTag in m_tTags)
                {
                    // Each entry takes 12 bytes, and a value longer than 4 bytes adds its own
                    // length, e.g. tags of 2, 8 and 20 bytes give 6 + 36 + 28 = 70.
                    iSize += 12;
                    if (tTag.SizeInBytes > 4)
                    {
                        iSize += tTag.SizeInBytes;
                    }
                }
                return iSize;
            }
        }

        public int ModifiedSize
        {
            get
            {
                if (m_tTags.Count == 0) return 0;

                //von pos zu offset
                int iSize = 6;
                foreach (Tag tTag in m_tTags)
                {
                    iSize += 12;
                    // Unmodified large values are left out, so only modified tags' values over 4
                    // bytes add to the result.
                    if (tTag.m_bHasBeenModified && tTag.SizeInBytes > 4)
                    {
                        iSize += tTag.SizeInBytes;
                    }
                }
                return iSize;
            }
        }

        public int ExtensionOffset
        {
            get
            {
                if (m_tTags.Count == 0) return 0;

                //von pos zu offset
                int iSize = m_tTags.Count * 12 + 6;

                return iSize;
            }
        }
    }
}
