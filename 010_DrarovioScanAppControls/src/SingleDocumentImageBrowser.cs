/*
 * Specializes the generic image browser for a single document. Every page falls into one shared
 * group, items are ordered by page number, and bitmaps come from a ThumbnailProvider that the
 * browser owns. Each item id holds the URL handed to that provider, so drawing, reloading and
 * disposal all go through one cache.
 */
using System;
using Drarovio.ScanApp.Controls.ImageBrowser;
using System.Drawing;
using System.Windows.Forms;
using Drarovio.ScanApp.Library.Properties;

namespace Drarovio.ScanApp.Controls
{
    /// <summary>
    /// Every instance compares as 0 and tests equal to any other, so all items share one group.
    /// </summary>
    public class SimpleGroupId : IComparable<SimpleGroupId>, IEquatable<SimpleGroupId>
    {
        public SimpleGroupId() { }
        public int CompareTo(SimpleGroupId other)
        {
            return 0;
        }
        public bool Equals(SimpleGroupId other)
        {
            return true;
        }
    }
    public class SimpleItemId : IComparable<SimpleItemId>, IEquatable<SimpleItemId>
    {
        int pageNumber;
        string url;
        bool linked;
        public SimpleItemId(int pageNumber, string url, bool linked)
        {
            this.pageNumber = pageNumber;
            this.url = url;
            this.linked = linked;
        }


        /// <summary>
        /// Ordering and equality look only at the page number: two ids with different URLs but the
        /// same page compare and test equal.
        /// </summary>
        public int CompareTo(SimpleItemId other)
        {
            return pageNumber.CompareTo(other.pageNumber);
        }

        public bool Equals(SimpleItemId other)
        {
            return pageNumber.Equals(other.pageNumber);
        }

        public int PageNumber
        {
            get { return pageNumber; }
            set { pageNumber = value; }
        }
        public string Url
        {
            get { return url; }
            set { url = value; }
        }
        public bool Linked
        {
            get { return linked; }
            set { linked = value; }
        }
        public void Reload(IThumbnailProvider thumbnailProvider)
        {
            thumbnailProvider.Refresh(url);
        }
        public Bitmap GetThumbnail(IThumbnailProvider thumbnailProvider, int size)
        {
            return thumbnailProvider.GetThumbnail(url, size);
        }
    }
    public class SingleDocumentImageBrowser : ImageBrowser.ImageBrowser<SimpleGroupId, SimpleItemId>
    {
        private ThumbnailProvider thumbnailProvider;
        public SingleDocumentImageBrowser()
        {
            thumbnailProvider = new ThumbnailProvider();
        }

        /// <summary>
        /// Drops this page's cached thumbnail, so the next GetBitmap for it fetches a new one at
        /// the current ItemSize.
        /// </summary>
        public void ReloadPage(SimpleItemId iId)
        {
            iId.Reload(thumbnailProvider);
        }

        protected override void DrawGroupCaption(Group aGroup, Rectangle rG, Graphics g)
        {
            // The item count is formatted into a resource string, so a group of 5 pages shows the
            // count 5.
            g.DrawString(String.Format(Drarovio.ScanApp.Library.Properties.Resources.Controls_NumberOfPages, aGroup.Items.Count), m_groupCaptionFont, m_groupCaptionBrush, rG, m_groupCaptionFormat);
        }
        protected override void DrawItemCaption(Item anItem, Rectangle rI, Graphics g)
        {
            g.DrawString(anItem.Id.PageNumber.ToString(),
                     m_itemCaptionFont, m_itemCaptionBrushInActiveGroup, rI, m_itemCaptionFormat);
        }
        /// <summary>
        /// When ItemSize changes, the provider sees a size mismatch and discards and re-creates
        /// each page's thumbnail as it is requested.
        /// </summary>
        protected override Bitmap GetBitmap(SimpleGroupId gId, SimpleItemId iId)
        {
            return iId.GetThumbnail(thumbnailProvider, ItemSize);
        }
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Disposing the provider also disposes every cached bitmap, so bitmaps returned by
            // GetBitmap can't be used after this.
            if (thumbnailProvider != null)
            {
                thumbnailProvider.Dispose();
            }
        }
    }
}
