/*
 * Caches thumbnails per image URL in front of IFImageAPI, storing each with the size it was made
 * at. A request at the cached size returns the cached bitmap. A request at a different size
 * disposes the cached bitmap and fetches a new one, so only one size per URL is kept. Refresh
 * drops a single entry, Reset disposes and clears all entries, and Dispose does a Reset and then
 * releases the API object.
 */
using System;
using System.Collections.Generic;
using Drarovio.ScanApp.Library;
using System.Drawing;
using Drarovio.ScanApp.Controls.ImageBrowser;

namespace Drarovio.ScanApp.Controls
{
    public class ThumbnailProvider :IDisposable, IThumbnailProvider
    {
        IFImageAPI m_ifimageAPI;
        Dictionary<string, ThumbnailDisp> thumbnails;
        public ThumbnailProvider()
        {
            m_ifimageAPI = new IFImageAPI();
            thumbnails = new Dictionary<string, ThumbnailDisp>();
        }
        /// <summary>
        /// Example: a URL cached at size 96 and requested at 128 has its 96 bitmap disposed and
        /// removed, then a new one is fetched with size 128 and stored. The cache keeps owning the
        /// returned bitmap, so callers should not dispose it.
        /// </summary>
        public Bitmap GetThumbnail(string imageURL, int size)
        {
            Bitmap thumbnail;
            // A null URL makes this dictionary lookup throw ArgumentNullException.
            if (thumbnails.ContainsKey(imageURL))
            {
                ThumbnailDisp thumbnailDisp = thumbnails[imageURL];
                if (thumbnailDisp.Size == size)
                {
                    return thumbnails[imageURL].Thumbnail;
                }
                else
                {
                    thumbnails[imageURL].Thumbnail.Dispose();
                    thumbnails.Remove(imageURL);
                }
            }
            thumbnail = m_ifimageAPI.GetThumbnail(imageURL, 0, size, size);
            // A missing file gives no bitmap, which is not kept (Reset disposes what is kept).
            if (thumbnail != null)
            {
                thumbnails[imageURL] = new ThumbnailDisp(thumbnail, size);
            }
            return thumbnail;
        }

        public void Refresh(string imageURL)
        {
            // An unknown URL is ignored; after removal, the next GetThumbnail for this URL fetches
            // a new bitmap.
            if (thumbnails.ContainsKey(imageURL))
            {
                thumbnails.Remove(imageURL);
            }
        }
        public void Reset()
        {
            foreach (ThumbnailDisp thumbnail in thumbnails.Values)
            {
                thumbnail.Thumbnail.Dispose();
            }
            thumbnails.Clear();
        }
        public void Dispose()
        {
            Reset();
            m_ifimageAPI.Dispose();
        }
        /// <summary>
        /// Immutable pair of a cached bitmap and the size value it was fetched with.
        /// </summary>
        private struct ThumbnailDisp
        {
            Bitmap thumbnail;
            int size;
            public ThumbnailDisp(Bitmap thumbnail, int size)
            {
                this.thumbnail = thumbnail;
                this.size = size;
            }
            public int Size
            {
                get { return size; }
            }
            public Bitmap Thumbnail
            {               
                get { return thumbnail; }
            }
        }
    }
}
