using System;

namespace Jaltevik.Geocaching
{
    /// <summary>
    /// An image of a cache listing and whether it belongs to the listing's body rather than a log.
    /// </summary>
    public class ImageLink
    {
        public Uri uri;
        public bool isContentBodyImage;
    }
}
