  /*
   * Shows one document's pages as thumbnails in a single group of a SingleDocumentImageBrowser,
   * with a separate vertical scroll bar kept in step with it. The page list stores 1-based page
   * numbers, while every public index here is 0-based, so each conversion subtracts one.
   * UpdateDocument (or the Document setter) must fill the page list before the index-based setters
   * and RefreshPages can find anything. Browser events are turned into this control's own events:
   * selection changes become SelectionChanged, the Delete key becomes DeleteSelectedPages, and a
   * drag-move becomes BeforeSelectedPagesMoved, which lets the host reorder the pages before the
   * moved pages are selected again.
   */
  using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Drarovio.ScanApp.Controls.ImageBrowser;
using Drarovio.Shared.DataTypes;

namespace Drarovio.ScanApp.Controls
{
    public partial class DocThumbnailViewer : UserControl
    {
        public event EventHandler<MoveThumbnailEventArgs> BeforeSelectedPagesMoved;
        public event EventHandler DeleteSelectedPages;

        public event EventHandler SelectionChanged;

        /// <summary>
        /// The getter yields lazily and reads only the entry for groupId; a page with number 3
        /// comes out as index 2. The setter indexes into pages, so an index outside the loaded page
        /// list throws.
        /// </summary>
        public IEnumerable<int> SelectedPageIndices
        {
            get
            {
                if (thumbBrowser.SelectedItemIds.Count > 0)
                {
                    foreach (SimpleItemId itemId in thumbBrowser.SelectedItemIds[groupId])
                    {
                        yield return itemId.PageNumber - 1;
                    }
                }
            }
            set
            {
                foreach (int index in value)
                {
                    thumbBrowser.SelectItem(groupId, pages[index]);
                }
            }
        }

        /// <summary>
        /// Returns 0 when the browser reports no selection at all, rather than looking up a missing
        /// group entry.
        /// </summary>
        public int SelectedPageCount
        {
            get
            {
                if (thumbBrowser.SelectedItemIds.Count > 0)
                {
                    return thumbBrowser.SelectedItemIds[groupId].Count;
                }
                else
                {
                    return 0;
                }
            }
        }


        /// <summary>
        /// Returns -1 when nothing is active. The setter silently ignores -1 and any index past the
        /// last loaded page.
        /// </summary>
        public int ActivePageIndex
        {
            get
            {
                if (this.thumbBrowser.ActiveItemId == null)
                {
                    return -1;
                }
                return this.thumbBrowser.ActiveItemId.PageNumber - 1;
            }
            set
            {
                if (pages != null && value > -1 && value < pages.Count)
                {
                    thumbBrowser.SetActiveItem(pages[value]);
                }
            }
        }

        /// <summary>
        /// Changed only by the ActiveItemChanged handler; -1 means there is no active page.
        /// </summary>
        private int currentInsertPosition = -1;
        public int CurrentInsertPosition
        {
            get
            {
                return currentInsertPosition;
            }
        }

        /// <summary>
        /// Zoom is the thumbnail ItemSize, which the designer sets to 100. Layout and drawing are
        /// suspended so that a size change causes one relayout and one repaint, and setting the
        /// same value does nothing.
        /// </summary>
        public int ZoomFactor
        {
            get
            {
                return this.thumbBrowser.ItemSize;
            }
            set
            {
                if (this.thumbBrowser.ItemSize != value)
                {
                    this.thumbBrowser.SuspendCustomDrawing();
                    this.thumbBrowser.SuspendCustomLayout();
                    this.thumbBrowser.ItemSize = value;
                    this.thumbBrowser.ResumeCustomLayout(true);
                    this.thumbBrowser.ResumeCustomDrawing(true);
                }
            }
        }

        /// <summary>
        /// The item at position i has PageNumber i + 1; UpdateDocument rebuilds the list from
        /// scratch.
        /// </summary>
        private List<SimpleItemId> pages = new List<SimpleItemId>();

        /// <summary>
        /// The only group ever added, so every selection lookup and SelectItem call uses this key.
        /// </summary>
        private SimpleGroupId groupId = new SimpleGroupId();

        public DocThumbnailViewer()
        {
            InitializeComponent();
            // The scroll bar starts with an empty range until the browser reports its own range
            // through VScrollPropertiesChanged.
            vScrollBar1.Value = 0;
            vScrollBar1.Minimum = 0;
            vScrollBar1.Maximum = 0;
            
            // Subscribe to browser events
            this.thumbBrowser.ActiveItemChanged += new EventHandler<ImageBrowser<SimpleGroupId, SimpleItemId>.ItemEventArgs>(thumbBrowser_ActiveItemChanged);
            thumbBrowser.SelectedItemsMoved += new EventHandler<ImageBrowser<SimpleGroupId, SimpleItemId>.WithinGroupEventArgs>(thumbBrowser_SelectedItemsMoved);
            thumbBrowser.VScrollPropertiesChanged += new EventHandler<ImageBrowser<SimpleGroupId, SimpleItemId>.SimpleScrollEventArgs>(thumbBrowser_VScrollPropertiesChanged);
            thumbBrowser.ItemsDeselected += new EventHandler<ImageBrowser<SimpleGroupId, SimpleItemId>.ItemsEventArgs>(thumbBrowser_ItemsDeselected);
            thumbBrowser.ItemsSelected += new EventHandler<ImageBrowser<SimpleGroupId, SimpleItemId>.ItemsEventArgs>(thumbBrowser_ItemsSelected);
            thumbBrowser.KeyDown += new KeyEventHandler(thumbBrowser_KeyDown);

            vScrollBar1.ValueChanged += new EventHandler(vScrollBar1_ValueChanged);
        }

        void thumbBrowser_KeyDown(object sender, KeyEventArgs e)
        {
            // Only raises the event; removing the pages and reloading the document is left to the
            // host.
            if (e.KeyCode == Keys.Delete && DeleteSelectedPages != null)
                DeleteSelectedPages(this, EventArgs.Empty);
        }

        void thumbBrowser_ItemsSelected(object sender, ImageBrowser<SimpleGroupId, SimpleItemId>.ItemsEventArgs e)
        {
            if (SelectionChanged != null)
                SelectionChanged(this, EventArgs.Empty);
        }

        void thumbBrowser_ItemsDeselected(object sender, ImageBrowser<SimpleGroupId, SimpleItemId>.ItemsEventArgs e)
        {
            if (SelectionChanged != null)
                SelectionChanged(this, EventArgs.Empty);
        }


        /// <summary>
        /// This also runs when the handler below changes Value, so the browser is asked to scroll
        /// to the position it has just reported.
        /// </summary>
        private void vScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            this.thumbBrowser.ScrollToVerticalPosition(vScrollBar1.Value);
        }

        void thumbBrowser_VScrollPropertiesChanged(object sender, ImageBrowser<SimpleGroupId, SimpleItemId>.SimpleScrollEventArgs e)
        {
            // The range is set first, so a position beyond the old range is not refused.
            vScrollBar1.Minimum = e.Minimum;
            vScrollBar1.Maximum = e.Maximum;
            vScrollBar1.SmallChange = e.SmallChange;
            vScrollBar1.LargeChange = e.LargeChange;
            vScrollBar1.Value = e.Value;

        }
        /// <summary>
        /// The host receives the browser's insertion index and sets Moved once it has reordered the
        /// pages. MovedIndices must then hold at least one index, because its first entry becomes
        /// the active page. Drawing stays suspended so that reselecting and scrolling repaint only
        /// once.
        /// </summary>
        void thumbBrowser_SelectedItemsMoved(object sender, ImageBrowser<SimpleGroupId, SimpleItemId>.WithinGroupEventArgs e)
        {
            if (BeforeSelectedPagesMoved != null)
            {
                int selectedPageCount = new List<int>(SelectedPageIndices).Count;
                int insertionIndex = e.ItemIndex;

                MoveThumbnailEventArgs moveEventArgs = new MoveThumbnailEventArgs(insertionIndex);
                BeforeSelectedPagesMoved(this, moveEventArgs);

                if (moveEventArgs.Moved)
                {
                    thumbBrowser.SuspendCustomDrawing();

                    this.ActivePageIndex = moveEventArgs.MovedIndices[0];
                    this.SelectedPageIndices = moveEventArgs.MovedIndices;
                    thumbBrowser.ScrollToActiveItem();

                    thumbBrowser.ResumeCustomDrawing(true);
                }
            }
        }

        /// <summary>
        /// A linked page sets the insert position one further back. For example, an active page
        /// number 4 gives 2 when linked and 3 when not linked.
        /// </summary>
        void thumbBrowser_ActiveItemChanged(object sender, ImageBrowser<SimpleGroupId, SimpleItemId>.ItemEventArgs e)
        {
            if (e.ItemId != null)
            {
                if (e.ItemId.Linked)
                {
                    currentInsertPosition = e.ItemId.PageNumber - 2;
                }
                else
                {
                    currentInsertPosition = e.ItemId.PageNumber - 1;
                }
            }
            else
            {
                currentInsertPosition = -1;
            }
            
        }

        /// <summary>
        /// Page numbers start at 1 in file order. Each page's link flag comes from comparing its
        /// path with the path of the page before it.
        /// </summary>
        public void UpdateDocument(Document document)
        {
            pages.Clear();
            int pageNumber = 1;
            string previousPage = string.Empty;
            foreach (string fileName in document.OutputPageFullPaths)
            {
                pages.Add(new SimpleItemId(pageNumber++, fileName, Document.IsPageLinked(previousPage, fileName)));
                previousPage = fileName;
            }
            UpdateThumbnailContent();
        }

        /// <summary>
        /// Write-only; assigning a document is the same as calling UpdateDocument.
        /// </summary>
        public Document Document
        {
            set
            {
                UpdateDocument(value);
            }
        }

        /// <summary>
        /// Every item is added again after Clear. The last flag marks the final page, and the group
        /// is made active only after all its items exist.
        /// </summary>
        private void UpdateThumbnailContent()
        {
            thumbBrowser.Clear();
            thumbBrowser.AddGroup(groupId);

            for (int index = 0, count = pages.Count; index < count; index++)
            {
                bool last = (index == count - 1);
                SimpleItemId itemId = pages[index];
                thumbBrowser.AddItemToGroup(groupId, itemId, 0, itemId.Linked, last);
            }

            thumbBrowser.SetActiveGroup(groupId);
        }


        /// <summary>
        /// Reloads the thumbnail images without rebuilding the page list or the browser's groups.
        /// </summary>
        public void RefreshPages()
        {
            foreach (SimpleItemId itemId in pages)
            {
                thumbBrowser.ReloadPage(itemId);
            }
        }

        /// <summary>
        /// Takes 0-based indices into the loaded page list; an index outside it throws.
        /// </summary>
        public void RefreshPages(IEnumerable<int> pageIndices)
        {
            foreach (int index in pageIndices)
            {
                thumbBrowser.ReloadPage(pages[index]);
            }
        }
    }
}
