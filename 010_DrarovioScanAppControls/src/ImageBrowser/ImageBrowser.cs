/*
 * Lays out and paints groups of thumbnails itself, and turns mouse and key input into selection,
 * activation and move events for its owner. Each change to content or layout properties runs
 * UpdateLayout, which places every group and item in content coordinates, computes the content
 * height and reports scroll properties. OnPaint shifts drawing by m_scrollY, draws only the items
 * in view and asks the virtual GetBitmap for each image. Selection lives in each Item's Selected
 * flag and is changed only through ChangeSelection, which keeps it within one group and raises the
 * deselected and selected events, while SetActive raises ActiveItemChanged. The mouse state fields
 * carry a press through to either a drag, which ends in SelectedItemsMoved, or a lasso.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Drarovio.ScanApp.Controls.ImageBrowser
{
    /// <summary>
    /// The corner of an item's image where the mark of the active item is drawn.
    /// </summary>
    public enum TextOverlay { None, TopLeft, TopRight, BottomLeft, BottomRight }

    /// <summary>
    /// Owner-drawn grid of thumbnails in groups. Each group is a caption band over rows of items,
    /// filled left to right; an item linked to the one before it (the back of a sheet) is drawn
    /// closer to it and kept on its row. Items are selected by click, ctrl-click, shift-click and
    /// lasso, and selected items are dragged to a new place, which is reported as the index they
    /// are to be inserted at. The control has no scroll bar of its own: it reports its vertical
    /// scroll properties for an outside one and scrolls to the position that one hands back.
    /// </summary>
    public class ImageBrowser<TGroupId, TItemId> : Control
        where TGroupId : class, IComparable<TGroupId>, IEquatable<TGroupId>
        where TItemId : class, IComparable<TItemId>, IEquatable<TItemId>
    {
        #region Nested types

        /// <summary>
        /// Holds a group's items in display order. UpdateLayout sets Bounds to the area below the
        /// caption band and CaptionBounds to the band itself, both in content coordinates.
        /// </summary>
        public class Group
        {
            private readonly TGroupId m_id;
            /// <summary>
            /// The Items property hands out this list itself. Changes made through it run no
            /// layout, so bounds follow only at the next call that lays out.
            /// </summary>
            private readonly List<Item> m_items = new List<Item>();
            internal Rectangle Bounds;
            internal Rectangle CaptionBounds;

            internal Group(TGroupId id)
            {
                m_id = id;
            }

            public TGroupId Id
            {
                get { return m_id; }
            }

            public List<Item> Items
            {
                get { return m_items; }
            }
        }

        /// <summary>
        /// Id, Tag and Linked are fixed at creation. Selected and the two rectangles are written by
        /// the control.
        /// </summary>
        public class Item
        {
            private readonly TItemId m_id;
            private readonly bool m_linked;
            private readonly int m_tag;
            internal bool Selected;
            /// <summary>
            /// The square of ItemSize placed by UpdateLayout; CaptionBounds is the band of
            /// ItemCaptionHeight directly below it.
            /// </summary>
            internal Rectangle Bounds;
            internal Rectangle CaptionBounds;

            internal Item(TItemId id, int tag, bool linked)
            {
                m_id = id;
                m_tag = tag;
                m_linked = linked;
            }

            public TItemId Id
            {
                get { return m_id; }
            }

            /// <summary>
            /// True when the item belongs with the item before it.
            /// </summary>
            public bool Linked
            {
                get { return m_linked; }
            }

            public int Tag
            {
                get { return m_tag; }
            }
        }

        public class ItemEventArgs : EventArgs
        {
            private readonly TGroupId m_groupId;
            private readonly TItemId m_itemId;

            public ItemEventArgs(TGroupId groupId, TItemId itemId)
            {
                m_groupId = groupId;
                m_itemId = itemId;
            }

            public TGroupId GroupId { get { return m_groupId; } }

            /// <summary>
            /// Null when no item is active.
            /// </summary>
            public TItemId ItemId { get { return m_itemId; } }
        }

        /// <summary>
        /// Carries the ids whose Selected flag changed in one ChangeSelection call.
        /// </summary>
        public class ItemsEventArgs : EventArgs
        {
            private readonly IList<TItemId> m_itemIds;

            public ItemsEventArgs(IList<TItemId> itemIds)
            {
                m_itemIds = itemIds;
            }

            public IList<TItemId> ItemIds { get { return m_itemIds; } }
        }

        public class WithinGroupEventArgs : EventArgs
        {
            private readonly TGroupId m_groupId;
            private readonly int m_itemIndex;

            public WithinGroupEventArgs(TGroupId groupId, int itemIndex)
            {
                m_groupId = groupId;
                m_itemIndex = itemIndex;
            }

            public TGroupId GroupId { get { return m_groupId; } }

            /// <summary>
            /// Index in the group, counted before the move, that the items are to be inserted at.
            /// </summary>
            public int ItemIndex { get { return m_itemIndex; } }
        }

        /// <summary>
        /// The values an outside scroll bar needs. Value is the offset in pixels, and ReportScroll
        /// always passes 0 as Minimum.
        /// </summary>
        public class SimpleScrollEventArgs : EventArgs
        {
            private readonly int m_value, m_minimum, m_maximum, m_smallChange, m_largeChange;

            public SimpleScrollEventArgs(int value, int minimum, int maximum, int smallChange, int largeChange)
            {
                m_value = value;
                m_minimum = minimum;
                m_maximum = maximum;
                m_smallChange = smallChange;
                m_largeChange = largeChange;
            }

            public int Value { get { return m_value; } }
            public int Minimum { get { return m_minimum; } }
            public int Maximum { get { return m_maximum; } }
            public int SmallChange { get { return m_smallChange; } }
            public int LargeChange { get { return m_largeChange; } }
        }

        #endregion

        /// <summary>
        /// Raised by SetActive whenever the active item changes, including to none.
        /// </summary>
        public event EventHandler<ItemEventArgs> ActiveItemChanged;
        /// <summary>
        /// Carries only the newly selected ids. Within the same change ItemsDeselected is raised
        /// first.
        /// </summary>
        public event EventHandler<ItemsEventArgs> ItemsSelected;
        public event EventHandler<ItemsEventArgs> ItemsDeselected;
        /// <summary>
        /// Raised on mouse-up after a drag, with the pressed item's group and the insert index.
        /// </summary>
        public event EventHandler<WithinGroupEventArgs> SelectedItemsMoved;
        /// <summary>
        /// Raised by ReportScroll. The handler sets its scroll bar from these values and hands
        /// positions back through ScrollToVerticalPosition.
        /// </summary>
        public event EventHandler<SimpleScrollEventArgs> VScrollPropertiesChanged;

        #region Fields

        /// <summary>
        /// Layout, painting and hit tests all walk this list front to back.
        /// </summary>
        private readonly List<Group> m_groups = new List<Group>();
        /// <summary>
        /// Gets its own background and item caption brush. It is set by SetActiveGroup and cleared
        /// by Clear; clicking items does not change it.
        /// </summary>
        private Group m_activeGroup;
        private Item m_activeItem;
        /// <summary>
        /// The fixed end of shift-click and shift-arrow ranges. A range is made only when the
        /// anchor lies in the same group as the new item.
        /// </summary>
        private Item m_anchorItem;

        /// <summary>
        /// Nesting counters: each Suspend adds one, each Resume takes one away down to 0, and work
        /// is done only at 0.
        /// </summary>
        private int m_drawingSuspended;
        private int m_layoutSuspended;
        /// <summary>
        /// Offset of the view's top in content coordinates, kept within 0 to MaxScroll.
        /// </summary>
        private int m_scrollY;
        /// <summary>
        /// Height of all laid-out groups plus control padding, from the last UpdateLayout.
        /// </summary>
        private int m_contentHeight;
        /// <summary>
        /// The properties last raised, so an unforced ReportScroll with identical values raises
        /// nothing.
        /// </summary>
        private SimpleScrollEventArgs m_lastScroll;

        // mouse state: a press on an item may become a drag, a press beside the items a lasso
        private Item m_pressedItem;
        /// <summary>
        /// Client position of the press, compared with the system drag size to tell a click from a
        /// drag.
        /// </summary>
        private Point m_pressPoint;
        private bool m_dragging;
        /// <summary>
        /// Index in the pressed item's group where the dropped items would go; -1 when no drag is
        /// in progress.
        /// </summary>
        private int m_insertIndex = -1;
        private bool m_lassoing;
        private Point m_lassoStart;
        private Point m_lassoEnd;
        /// <summary>
        /// The selection the lasso adds to: the active group's selection under ctrl, otherwise
        /// empty.
        /// </summary>
        private List<Item> m_lassoBase;

        private Color m_activeGroupBkgrColor = SystemColors.Window;
        private Color m_groupBkgrColor = SystemColors.Window;
        private Color m_groupHeadingBkgrColor = SystemColors.Control;
        private Color m_groupHeadingBkgrColorGradient = SystemColors.Control;
        private Color m_selectedGroupHeadingBkgrColor = SystemColors.Highlight;
        private Color m_selectedGroupHeadingBkgrColorGradient = SystemColors.Highlight;
        private Color m_itemBoundsColor = Color.Black;
        private Color m_itemShadowColor = Color.Gray;
        private Color m_lassoToolColor = SystemColors.Highlight;
        private Color m_selectionMarkColor = SystemColors.Highlight;
        private Color m_groupCaptionFontColor = SystemColors.WindowText;
        private Color m_itemCaptionFontColor = SystemColors.WindowText;
        private Color m_itemCaptionFontColorInActiveGroup = SystemColors.WindowText;
        private TextOverlay m_activeItemOverlay = TextOverlay.None;
        private Padding m_controlPadding = new Padding(0);
        private Padding m_groupPadding = new Padding(10);
        private Size m_groupSeparatorSize = new Size(5, 5);
        private Size m_itemSeparatorSize = new Size(10, 10);
        private int m_groupCaptionHeight = 20;
        private int m_itemCaptionHeight = 20;
        private int m_itemSize = 100;
        private int m_linkedItemSeparatorWidth = 5;
        private int m_shadowDepth = 2;
        private int m_shakeOffset;
        private int m_shakeStep;
        private bool m_allowCollapsibleGroups;
        private bool m_allowSelectGroup;
        private bool m_autoExpandGroups;
        private bool m_packedGroupLayout;

        /// <summary>
        /// The fonts start as the control's Font. The brushes and string formats are created and
        /// disposed by the control.
        /// </summary>
        protected Font m_groupCaptionFont;
        protected Brush m_groupCaptionBrush;
        protected StringFormat m_groupCaptionFormat;
        protected Font m_itemCaptionFont;
        protected Brush m_itemCaptionBrush;
        protected Brush m_itemCaptionBrushInActiveGroup;
        protected StringFormat m_itemCaptionFormat;

        #endregion

        public ImageBrowser()
        {
            // Double buffering with all painting in OnPaint avoids flicker on each Invalidate.
            // ResizeRedraw repaints on resize, and Selectable lets the control take focus for the
            // navigation keys.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                     | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            // The Font at construction time is kept, so a later change of the control's Font does
            // not reach the captions.
            m_groupCaptionFont = Font;
            m_itemCaptionFont = Font;
            m_groupCaptionBrush = new SolidBrush(m_groupCaptionFontColor);
            m_itemCaptionBrush = new SolidBrush(m_itemCaptionFontColor);
            m_itemCaptionBrushInActiveGroup = new SolidBrush(m_itemCaptionFontColorInActiveGroup);
            m_groupCaptionFormat = new StringFormat();
            m_groupCaptionFormat.LineAlignment = StringAlignment.Center;
            m_groupCaptionFormat.Trimming = StringTrimming.EllipsisCharacter;
            m_itemCaptionFormat = new StringFormat();
            m_itemCaptionFormat.Alignment = StringAlignment.Center;
            m_itemCaptionFormat.LineAlignment = StringAlignment.Center;
        }

        #region Appearance properties

        public Color ActiveGroupBkgrColor { get { return m_activeGroupBkgrColor; } set { m_activeGroupBkgrColor = value; Redraw(); } }
        public Color GroupBkgrColor { get { return m_groupBkgrColor; } set { m_groupBkgrColor = value; Redraw(); } }
        public Color GroupHeadingBkgrColor { get { return m_groupHeadingBkgrColor; } set { m_groupHeadingBkgrColor = value; Redraw(); } }
        public Color GroupHeadingBkgrColorGradient { get { return m_groupHeadingBkgrColorGradient; } set { m_groupHeadingBkgrColorGradient = value; Redraw(); } }
        public Color SelectedGroupHeadingBkgrColor { get { return m_selectedGroupHeadingBkgrColor; } set { m_selectedGroupHeadingBkgrColor = value; Redraw(); } }
        public Color SelectedGroupHeadingBkgrColorGradient { get { return m_selectedGroupHeadingBkgrColorGradient; } set { m_selectedGroupHeadingBkgrColorGradient = value; Redraw(); } }
        public Color ItemBoundsColor { get { return m_itemBoundsColor; } set { m_itemBoundsColor = value; Redraw(); } }
        public Color ItemShadowColor { get { return m_itemShadowColor; } set { m_itemShadowColor = value; Redraw(); } }
        public Color LassoToolColor { get { return m_lassoToolColor; } set { m_lassoToolColor = value; Redraw(); } }
        public Color SelectionMarkColor { get { return m_selectionMarkColor; } set { m_selectionMarkColor = value; Redraw(); } }
        public TextOverlay ActiveItemOverlay { get { return m_activeItemOverlay; } set { m_activeItemOverlay = value; Redraw(); } }
        public int ShadowDepth { get { return m_shadowDepth; } set { m_shadowDepth = value; Redraw(); } }
        public int ShakeOffset { get { return m_shakeOffset; } set { m_shakeOffset = value; } }
        public int ShakeStep { get { return m_shakeStep; } set { m_shakeStep = value; } }
        public bool AllowCollapsibleGroups { get { return m_allowCollapsibleGroups; } set { m_allowCollapsibleGroups = value; } }
        public bool AllowSelectGroup { get { return m_allowSelectGroup; } set { m_allowSelectGroup = value; } }
        public bool AutoExpandGroups { get { return m_autoExpandGroups; } set { m_autoExpandGroups = value; } }
        public bool PackedGroupLayout { get { return m_packedGroupLayout; } set { m_packedGroupLayout = value; UpdateLayout(); } }

        public Color GroupCaptionFontColor
        {
            get { return m_groupCaptionFontColor; }
            // The old brush is disposed before the new one replaces it, since the control owns the
            // caption brushes.
            set { m_groupCaptionFontColor = value; m_groupCaptionBrush.Dispose(); m_groupCaptionBrush = new SolidBrush(value); Redraw(); }
        }

        public Color ItemCaptionFontColor
        {
            get { return m_itemCaptionFontColor; }
            set { m_itemCaptionFontColor = value; m_itemCaptionBrush.Dispose(); m_itemCaptionBrush = new SolidBrush(value); Redraw(); }
        }

        public Color ItemCaptionFontColorInActiveGroup
        {
            get { return m_itemCaptionFontColorInActiveGroup; }
            set { m_itemCaptionFontColorInActiveGroup = value; m_itemCaptionBrushInActiveGroup.Dispose(); m_itemCaptionBrushInActiveGroup = new SolidBrush(value); Redraw(); }
        }

        public Font GroupCaptionFont { get { return m_groupCaptionFont; } set { m_groupCaptionFont = value; Redraw(); } }
        public Font ItemCaptionFont { get { return m_itemCaptionFont; } set { m_itemCaptionFont = value; Redraw(); } }

        #endregion

        #region Layout properties

        /// <summary>
        /// Each layout property lays out the whole control again. SuspendCustomLayout defers this
        /// until ResumeCustomLayout(true).
        /// </summary>
        public Padding ControlPadding { get { return m_controlPadding; } set { m_controlPadding = value; UpdateLayout(); } }
        public Padding GroupPadding { get { return m_groupPadding; } set { m_groupPadding = value; UpdateLayout(); } }
        public Size GroupSeparatorSize { get { return m_groupSeparatorSize; } set { m_groupSeparatorSize = value; UpdateLayout(); } }
        public Size ItemSeparatorSize { get { return m_itemSeparatorSize; } set { m_itemSeparatorSize = value; UpdateLayout(); } }
        public int GroupCaptionHeight { get { return m_groupCaptionHeight; } set { m_groupCaptionHeight = value; UpdateLayout(); } }
        public int ItemCaptionHeight { get { return m_itemCaptionHeight; } set { m_itemCaptionHeight = value; UpdateLayout(); } }
        public int LinkedItemSeparatorWidth { get { return m_linkedItemSeparatorWidth; } set { m_linkedItemSeparatorWidth = value; UpdateLayout(); } }

        /// <summary>
        /// Width and height of the square each item's image is drawn in.
        /// </summary>
        public int ItemSize { get { return m_itemSize; } set { m_itemSize = value; UpdateLayout(); } }

        #endregion

        #region Content

        /// <summary>
        /// Removes every group and item; the selected items are reported deselected.
        /// </summary>
        public void Clear()
        {
            // Runs before the groups are dropped, because ChangeSelection walks the groups;
            // otherwise ItemsDeselected could not report the selected ids.
            ChangeSelection(null, new List<Item>());
            m_groups.Clear();
            m_activeGroup = null;
            m_anchorItem = null;
            m_pressedItem = null;
            m_dragging = false;
            m_lassoing = false;
            // Raises ActiveItemChanged with null ids when an item was active.
            SetActive(null, null);
            UpdateLayout();
        }

        public void AddGroup(TGroupId groupId)
        {
            // Duplicate ids are not rejected; FindGroup then finds the first group with the id.
            m_groups.Add(new Group(groupId));
            UpdateLayout();
        }

        /// <summary>
        /// Adds an item at the end of the group; the layout is brought up to date only when
        /// updateLayout is set, so a caller adding many items passes it with the last one.
        /// </summary>
        public void AddItemToGroup(TGroupId groupId, TItemId itemId, int tag, bool linked, bool updateLayout)
        {
            // Throws when no group has the id, whereas SelectItem returns without a change.
            Group group = FindGroup(groupId);
            if (group == null)
            {
                throw new ArgumentException("No such group", "groupId");
            }
            group.Items.Add(new Item(itemId, tag, linked));
            // With updateLayout false the new item has empty bounds, so it is neither drawn nor
            // hit until a later layout.
            if (updateLayout)
            {
                UpdateLayout();
            }
        }

        public void SetActiveGroup(TGroupId groupId)
        {
            // An unknown id clears the active group, because FindGroup returns null.
            m_activeGroup = FindGroup(groupId);
            Redraw();
        }

        public TItemId ActiveItemId
        {
            get { return m_activeItem == null ? null : m_activeItem.Id; }
        }

        public void SetActiveItem(TItemId itemId)
        {
            Group group;
            // FindItem searches the active group first, so an id present in several groups
            // resolves there. An unknown id changes nothing.
            Item item = FindItem(itemId, out group);
            if (item != null)
            {
                SetActive(group, item);
                m_anchorItem = item;
            }
        }

        /// <summary>
        /// The selected items of each group that has any, in the group's order.
        /// </summary>
        public SortedDictionary<TGroupId, List<TItemId>> SelectedItemIds
        {
            get
            {
                // Keys are sorted by the group id's CompareTo rather than by display order.
                SortedDictionary<TGroupId, List<TItemId>> result = new SortedDictionary<TGroupId, List<TItemId>>();
                foreach (Group group in m_groups)
                {
                    foreach (Item item in group.Items)
                    {
                        if (item.Selected)
                        {
                            // A group appears only when it has a selected item, so no selection
                            // gives an empty dictionary.
                            if (!result.ContainsKey(group.Id))
                            {
                                result[group.Id] = new List<TItemId>();
                            }
                            result[group.Id].Add(item.Id);
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Adds the item to the selection; with no active item it becomes the active one.
        /// </summary>
        public void SelectItem(TGroupId groupId, TItemId itemId)
        {
            Group group = FindGroup(groupId);
            if (group == null)
            {
                return;
            }
            foreach (Item item in group.Items)
            {
                if (item.Id.Equals(itemId))
                {
                    // Keeps this group's existing selection. ChangeSelection then deselects items
                    // of every other group, so the selection never spans groups.
                    List<Item> selection = SelectedItems(group);
                    selection.Add(item);
                    ChangeSelection(group, selection);
                    // The anchor moves only together with activation, so an existing anchor is
                    // kept.
                    if (m_activeItem == null)
                    {
                        SetActive(group, item);
                        m_anchorItem = item;
                    }
                    return;
                }
            }
        }

        #endregion

        #region Suspending layout and drawing

        public void SuspendCustomDrawing()
        {
            m_drawingSuspended++;
        }

        public void ResumeCustomDrawing(bool redraw)
        {
            // Extra Resume calls stop at 0 instead of going negative.
            if (m_drawingSuspended > 0)
            {
                m_drawingSuspended--;
            }
            // Redraw still does nothing while another suspension is outstanding.
            if (redraw)
            {
                Redraw();
            }
        }

        public void SuspendCustomLayout()
        {
            m_layoutSuspended++;
        }

        public void ResumeCustomLayout(bool performLayout)
        {
            if (m_layoutSuspended > 0)
            {
                m_layoutSuspended--;
            }
            if (performLayout)
            {
                UpdateLayout();
            }
        }

        #endregion

        #region Scrolling

        /// <summary>
        /// Scrolls to the position an outside scroll bar hands back; a position beyond the content
        /// is brought within it and reported back.
        /// </summary>
        public void ScrollToVerticalPosition(int position)
        {
            // Example: content 1000 and client 400 give MaxScroll 600. A position of 700 becomes
            // 600, and because that differs from the request the bar is told the corrected value.
            int clamped = Math.Max(0, Math.Min(position, MaxScroll));
            if (clamped != m_scrollY)
            {
                m_scrollY = clamped;
                Redraw();
            }
            if (clamped != position)
            {
                ReportScroll(true);
            }
        }

        public void ScrollToActiveItem()
        {
            if (m_activeItem == null)
            {
                return;
            }
            // Includes the caption, so the whole cell plus one item separator of margin is brought
            // into view.
            Rectangle r = Rectangle.Union(m_activeItem.Bounds, m_activeItem.CaptionBounds);
            int position = m_scrollY;
            if (r.Bottom + m_itemSeparatorSize.Height > position + ClientSize.Height)
            {
                position = r.Bottom + m_itemSeparatorSize.Height - ClientSize.Height;
            }
            // Checked after the bottom case, so an item taller than the view shows its top.
            if (r.Top - m_itemSeparatorSize.Height < position)
            {
                position = r.Top - m_itemSeparatorSize.Height;
            }
            ScrollBy(position - m_scrollY);
        }

        private int MaxScroll
        {
            // Zero when everything fits, which pins scrolling to 0.
            get { return Math.Max(0, m_contentHeight - ClientSize.Height); }
        }

        private void ScrollBy(int delta)
        {
            // Clamped like ScrollToVerticalPosition. A change is reported with force because the
            // scroll bar does not yet know the new value.
            int position = Math.Max(0, Math.Min(m_scrollY + delta, MaxScroll));
            if (position != m_scrollY)
            {
                m_scrollY = position;
                Redraw();
                ReportScroll(true);
            }
        }

        /// <summary>
        /// Raises VScrollPropertiesChanged when the properties differ from those last reported (or
        /// always, when forced). Maximum and LargeChange follow the scroll bar's rule that the
        /// highest value it reaches is Maximum - LargeChange + 1.
        /// </summary>
        private void ReportScroll(bool force)
        {
            // Example: content 1000 and client 400 give LargeChange 400 and Maximum 999, so the
            // bar reaches 999 - 400 + 1 = 600, which is MaxScroll.
            int largeChange = Math.Max(1, ClientSize.Height);
            // When the content fits, Maximum 0 gives the bar no range.
            int maximum = m_contentHeight > ClientSize.Height ? m_contentHeight - 1 : 0;
            // A quarter of a row with its caption and separator; the defaults give (100 + 20 + 10)
            // / 4 = 32.
            int smallChange = Math.Max(1, (m_itemSize + m_itemCaptionHeight + m_itemSeparatorSize.Height) / 4);
            SimpleScrollEventArgs args = new SimpleScrollEventArgs(m_scrollY, 0, maximum, smallChange, largeChange);
            if (!force && m_lastScroll != null && m_lastScroll.Value == args.Value && m_lastScroll.Maximum == args.Maximum
                && m_lastScroll.LargeChange == args.LargeChange && m_lastScroll.SmallChange == args.SmallChange)
            {
                return;
            }
            m_lastScroll = args;
            if (VScrollPropertiesChanged != null)
            {
                VScrollPropertiesChanged(this, args);
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // One notch (Delta 120) moves half a row. With defaults a notch up gives -1 * 130 / 2
            // = -65 pixels, and a partial delta under 120 divides to 0, so it does not scroll.
            ScrollBy(-e.Delta / 120 * (m_itemSize + m_itemCaptionHeight + m_itemSeparatorSize.Height) / 2);
        }

        #endregion

        #region Layout

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // A width change moves items between rows, so the whole layout is redone.
            UpdateLayout();
        }

        /// <summary>
        /// Places groups and items in content coordinates (scrolling moves them when drawn). An
        /// item that starts a two-sided sheet wraps to a new row with its linked back when the
        /// two don't fit beside each other on the row.
        /// </summary>
        private void UpdateLayout()
        {
            // Skipped while suspended; ResumeCustomLayout(true) runs it afterwards.
            if (m_layoutSuspended > 0)
            {
                return;
            }
            int left = m_controlPadding.Left;
            // Never less than left, so a narrow control gives a zero width instead of a negative
            // one.
            int right = Math.Max(left, ClientSize.Width - m_controlPadding.Right);
            int rowHeight = m_itemSize + m_itemCaptionHeight;
            int y = m_controlPadding.Top;
            foreach (Group group in m_groups)
            {
                // The caption band spans the full width, and the group's Bounds start below it.
                group.CaptionBounds = new Rectangle(left, y, right - left, m_groupCaptionHeight);
                y += m_groupCaptionHeight;
                int top = y;
                y += m_groupPadding.Top;
                int rowLeft = left + m_groupPadding.Left;
                int rowRight = right - m_groupPadding.Right;
                int x = rowLeft;
                bool rowEmpty = true;
                for (int i = 0; i < group.Items.Count; i++)
                {
                    Item item = group.Items[i];
                    // The first item of a row has no gap. A linked item sits
                    // LinkedItemSeparatorWidth from its front; other items are
                    // ItemSeparatorSize.Width apart.
                    int gap = rowEmpty ? 0 : (item.Linked ? m_linkedItemSeparatorWidth : m_itemSeparatorSize.Width);
                    int needed = m_itemSize;
                    // A front whose next item is linked needs room for both images, so the pair
                    // moves to a new row together.
                    if (!item.Linked && i + 1 < group.Items.Count && group.Items[i + 1].Linked)
                    {
                        needed = 2 * m_itemSize + m_linkedItemSeparatorWidth;
                    }
                    // An empty row takes an item even when the item is wider than the row.
                    // Example: client width 320 gives rowRight 310, and after one item x is 110. A
                    // front with a linked back then needs 10 + 205, and 325 > 310, so it wraps.
                    if (!rowEmpty && x + gap + needed > rowRight)
                    {
                        x = rowLeft;
                        // Rows step by image height plus caption height plus the vertical item
                        // separator.
                        y += rowHeight + m_itemSeparatorSize.Height;
                        gap = 0;
                    }
                    item.Bounds = new Rectangle(x + gap, y, m_itemSize, m_itemSize);
                    item.CaptionBounds = new Rectangle(x + gap, y + m_itemSize, m_itemSize, m_itemCaptionHeight);
                    x += gap + m_itemSize;
                    rowEmpty = false;
                }
                // An empty group adds no row, only its padding.
                if (!rowEmpty)
                {
                    y += rowHeight;
                }
                y += m_groupPadding.Bottom;
                group.Bounds = new Rectangle(left, top, right - left, y - top);
                y += m_groupSeparatorSize.Height;
            }
            m_contentHeight = y + m_controlPadding.Bottom;
            // Clamped again because the content may have shrunk below the current offset.
            m_scrollY = Math.Max(0, Math.Min(m_scrollY, MaxScroll));
            // Unforced, so listeners hear only when a value changed.
            ReportScroll(false);
            Redraw();
        }

        #endregion

        #region Drawing

        private void Redraw()
        {
            // Only invalidates; the drawing itself happens later in OnPaint.
            if (m_drawingSuspended == 0)
            {
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (m_drawingSuspended > 0)
            {
                return;
            }
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            // Translating by -m_scrollY lets everything be drawn at its content coordinates.
            g.TranslateTransform(0, -m_scrollY);
            // The view in content coordinates, used to skip items that are out of sight.
            Rectangle visible = new Rectangle(0, m_scrollY, ClientSize.Width, ClientSize.Height);
            foreach (Group group in m_groups)
            {
                bool active = group == m_activeGroup;
                using (Brush background = new SolidBrush(active ? m_activeGroupBkgrColor : m_groupBkgrColor))
                {
                    g.FillRectangle(background, group.Bounds);
                }
                // LinearGradientBrush throws on an empty rectangle, so a zero caption height or
                // width skips the band.
                if (group.CaptionBounds.Width > 0 && group.CaptionBounds.Height > 0)
                {
                    using (Brush heading = new LinearGradientBrush(group.CaptionBounds, m_groupHeadingBkgrColor,
                                                                   m_groupHeadingBkgrColorGradient, LinearGradientMode.Vertical))
                    {
                        g.FillRectangle(heading, group.CaptionBounds);
                    }
                    Rectangle caption = group.CaptionBounds;
                    caption.X += m_groupPadding.Left;
                    caption.Width = Math.Max(0, caption.Width - m_groupPadding.Left);
                    DrawGroupCaption(group, caption, g);
                }
                foreach (Item item in group.Items)
                {
                    Rectangle cell = Rectangle.Union(item.Bounds, item.CaptionBounds);
                    // Inflated past the 3-pixel selection mark, so an item whose mark just reaches
                    // into the view is still drawn.
                    cell.Inflate(4, 4);
                    if (cell.IntersectsWith(visible))
                    {
                        DrawItem(group, item, active, g);
                    }
                }
            }
            // The insert mark and then the lasso are drawn after all groups, so they appear on
            // top.
            if (m_dragging && m_insertIndex >= 0)
            {
                DrawInsertMark(g);
            }
            if (m_lassoing)
            {
                Rectangle lasso = LassoRectangle;
                // Alpha 48 of 255 gives a see-through fill, so items stay visible under the lasso.
                using (Brush fill = new SolidBrush(Color.FromArgb(48, m_lassoToolColor)))
                using (Pen pen = new Pen(m_lassoToolColor))
                {
                    g.FillRectangle(fill, lasso);
                    g.DrawRectangle(pen, lasso);
                }
            }
            base.OnPaint(e);
        }

        private void DrawItem(Group group, Item item, bool activeGroup, Graphics g)
        {
            if (item.Selected)
            {
                // The mark surrounds both image and caption, 3 pixels out.
                Rectangle mark = Rectangle.Union(item.Bounds, item.CaptionBounds);
                mark.Inflate(3, 3);
                using (Brush fill = new SolidBrush(Color.FromArgb(64, m_selectionMarkColor)))
                using (Pen pen = new Pen(m_selectionMarkColor, 2))
                {
                    g.FillRectangle(fill, mark);
                    g.DrawRectangle(pen, mark);
                }
            }
            Bitmap bitmap = null;
            // Exceptions from a GetBitmap override are caught here, so one unreadable image does
            // not stop the paint.
            try
            {
                bitmap = GetBitmap(group.Id, item.Id);
            }
            catch (Exception)
            {
                // an image that can't be read is drawn as an empty frame
            }
            Rectangle image = item.Bounds;
            if (bitmap != null && bitmap.Width > 0 && bitmap.Height > 0)
            {
                // Scaled down to fit the square but never up. Example: 400x200 in a 100 square
                // gives scale 0.25 and 100x50, centred horizontally and set on the square's bottom
                // edge.
                double scale = Math.Min(1.0, Math.Min((double)m_itemSize / bitmap.Width, (double)m_itemSize / bitmap.Height));
                int width = Math.Max(1, (int)(bitmap.Width * scale));
                int height = Math.Max(1, (int)(bitmap.Height * scale));
                // Bottom alignment gives images of different heights a shared base line above the
                // caption.
                image = new Rectangle(item.Bounds.X + (m_itemSize - width) / 2, item.Bounds.Bottom - height, width, height);
            }
            if (m_shadowDepth > 0)
            {
                using (Brush shadow = new SolidBrush(m_itemShadowColor))
                {
                    // The shadow is drawn first and offset down and right, so the image covers all
                    // of it but the edge.
                    g.FillRectangle(shadow, image.X + m_shadowDepth, image.Y + m_shadowDepth, image.Width, image.Height);
                }
            }
            // Without a bitmap a white square of the full item size is drawn.
            if (bitmap != null)
            {
                g.DrawImage(bitmap, image);
            }
            else
            {
                g.FillRectangle(Brushes.White, image);
            }
            using (Pen bounds = new Pen(m_itemBoundsColor))
            {
                g.DrawRectangle(bounds, image);
            }
            if (item == m_activeItem && m_activeItemOverlay != TextOverlay.None)
            {
                const int markSize = 8;
                bool leftSide = m_activeItemOverlay == TextOverlay.TopLeft || m_activeItemOverlay == TextOverlay.BottomLeft;
                bool topSide = m_activeItemOverlay == TextOverlay.TopLeft || m_activeItemOverlay == TextOverlay.TopRight;
                // An 8-pixel square inset 2 pixels from the chosen corner of the drawn image, not
                // of the item square.
                Rectangle mark = new Rectangle(leftSide ? image.Left + 2 : image.Right - markSize - 2,
                                               topSide ? image.Top + 2 : image.Bottom - markSize - 2, markSize, markSize);
                using (Brush fill = new SolidBrush(m_selectionMarkColor))
                {
                    g.FillRectangle(fill, mark);
                }
                g.DrawRectangle(Pens.White, mark);
            }
            DrawItemCaption(item, item.CaptionBounds, g);
        }

        private void DrawInsertMark(Graphics g)
        {
            // The mark belongs to the pressed item's group; no other group gets one.
            Group group = GroupOf(m_pressedItem);
            if (group == null || group.Items.Count == 0)
            {
                return;
            }
            int x;
            Rectangle r;
            // Drawn before the item at the index, or after the last item when the index equals the
            // item count.
            if (m_insertIndex < group.Items.Count)
            {
                r = group.Items[m_insertIndex].Bounds;
                // At least 2 pixels from the item's edge; the default linked separator 5 gives 5 /
                // 2 = 2.
                x = r.Left - Math.Max(2, m_linkedItemSeparatorWidth / 2);
            }
            else
            {
                r = group.Items[group.Items.Count - 1].Bounds;
                x = r.Right + Math.Max(2, m_linkedItemSeparatorWidth / 2);
            }
            using (Pen pen = new Pen(m_selectionMarkColor, 3))
            {
                g.DrawLine(pen, x, r.Top - 4, x, r.Bottom + m_itemCaptionHeight);
            }
        }

        /// <summary>
        /// Draws the group's caption into its heading band.
        /// </summary>
        protected virtual void DrawGroupCaption(Group aGroup, Rectangle rG, Graphics g)
        {
            // The caption text is the group id's ToString; an override can show other text.
            g.DrawString(aGroup.Id.ToString(), m_groupCaptionFont, m_groupCaptionBrush, rG, m_groupCaptionFormat);
        }

        /// <summary>
        /// Draws the item's caption into the band under its image.
        /// </summary>
        protected virtual void DrawItemCaption(Item anItem, Rectangle rI, Graphics g)
        {
            // Items of the active group use their own caption brush.
            Brush brush = GroupOf(anItem) == m_activeGroup ? m_itemCaptionBrushInActiveGroup : m_itemCaptionBrush;
            g.DrawString(anItem.Id.ToString(), m_itemCaptionFont, brush, rI, m_itemCaptionFormat);
        }

        /// <summary>
        /// The image drawn for an item; null draws an empty frame. The bitmap stays the caller's.
        /// </summary>
        protected virtual Bitmap GetBitmap(TGroupId gId, TItemId iId)
        {
            // This base returns no image, so every item shows a blank frame until a subclass
            // overrides this.
            return null;
        }

        #endregion

        #region Mouse and keyboard

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Takes focus on any button, so the navigation keys reach OnKeyDown.
            Focus();
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            Point p = ToContent(e.Location);
            Group group;
            Item item = ItemAt(p, out group);
            // ModifierKeys reads the keyboard state at this moment.
            bool control = (ModifierKeys & Keys.Control) != 0;
            bool shift = (ModifierKeys & Keys.Shift) != 0;
            // Cleared so that a press which does not end on a selected item starts no drag.
            m_pressedItem = null;
            if (item != null)
            {
                List<Item> selection = SelectedItems(group);
                if (control)
                {
                    if (item.Selected)
                    {
                        selection.Remove(item);
                    }
                    else
                    {
                        selection.Add(item);
                    }
                    // Ctrl-click toggles the item and moves the anchor to it.
                    m_anchorItem = item;
                }
                else if (shift && m_anchorItem != null && GroupOf(m_anchorItem) == group)
                {
                    // The anchor is kept, so successive shift-clicks all reach from the same item.
                    // An anchor in another group makes the press a plain click.
                    selection = Range(group, m_anchorItem, item);
                }
                else
                {
                    // a press on a selected item keeps the selection, so it can be dragged as a
                    // whole; releasing without a drag then selects the item alone
                    if (!item.Selected)
                    {
                        selection = new List<Item>(new Item[] { item });
                    }
                    m_anchorItem = item;
                }
                ChangeSelection(group, selection);
                SetActive(group, item);
                // A ctrl-click that toggled the item off leaves nothing to drag.
                m_pressedItem = item.Selected ? item : null;
                m_pressPoint = e.Location;
            }
            else
            {
                // With ctrl the lasso adds to the active group's selection; without ctrl the
                // selection is cleared at once.
                m_lassoBase = control ? SelectedItems(m_activeGroup) : new List<Item>();
                if (!control)
                {
                    ChangeSelection(null, m_lassoBase);
                }
                m_lassoing = true;
                m_lassoStart = p;
                m_lassoEnd = p;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Moves without the left button held are ignored.
            if ((e.Button & MouseButtons.Left) == 0)
            {
                return;
            }
            // Within 10 pixels of the top or bottom edge, each move scrolls 10 pixels, so dragging
            // or lassoing at the edge keeps scrolling while the mouse moves.
            if (e.Y < 10 || e.Y > ClientSize.Height - 10)
            {
                ScrollBy(e.Y < 10 ? -10 : 10);
            }
            // Converted after that scroll, so the point matches the new offset.
            Point p = ToContent(e.Location);
            if (m_pressedItem != null)
            {
                Size dragSize = SystemInformation.DragSize;
                // Compared in client coordinates; the drag starts once the move exceeds the system
                // drag size on either axis.
                if (!m_dragging && (Math.Abs(e.X - m_pressPoint.X) > dragSize.Width || Math.Abs(e.Y - m_pressPoint.Y) > dragSize.Height))
                {
                    m_dragging = true;
                }
                if (m_dragging)
                {
                    // The insert index is worked out only within the pressed item's group.
                    m_insertIndex = InsertIndexAt(GroupOf(m_pressedItem), p);
                    Redraw();
                }
            }
            else if (m_lassoing)
            {
                m_lassoEnd = p;
                Rectangle lasso = LassoRectangle;
                // The lasso stays within one group: the active group if one is set, otherwise the
                // group of the first item it touches.
                Group group = m_activeGroup;
                // Rebuilt from the base on each move, so items leave the selection again when the
                // lasso shrinks away from them.
                List<Item> selection = new List<Item>(m_lassoBase);
                foreach (Group g in m_groups)
                {
                    foreach (Item item in g.Items)
                    {
                        if (!selection.Contains(item) && (group == null || g == group)
                            && Rectangle.Union(item.Bounds, item.CaptionBounds).IntersectsWith(lasso))
                        {
                            selection.Add(item);
                            group = g;
                        }
                    }
                }
                ChangeSelection(group, selection);
                Redraw();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (m_dragging)
            {
                // The drag state is reset before the event is raised, so a handler that rebuilds
                // the content starts from a clean mouse state.
                m_dragging = false;
                Group group = GroupOf(m_pressedItem);
                int index = m_insertIndex;
                m_insertIndex = -1;
                m_pressedItem = null;
                Redraw();
                // The event carries only the group and the target index; moving the items and
                // reloading the content are left to the handler.
                if (group != null && index >= 0 && SelectedItemsMoved != null)
                {
                    SelectedItemsMoved(this, new WithinGroupEventArgs(group.Id, index));
                }
            }
            else if (m_pressedItem != null)
            {
                // A plain click on an already selected item that did not become a drag now selects
                // that item alone.
                if ((ModifierKeys & (Keys.Control | Keys.Shift)) == 0)
                {
                    ChangeSelection(GroupOf(m_pressedItem), new List<Item>(new Item[] { m_pressedItem }));
                }
                m_pressedItem = null;
            }
            if (m_lassoing)
            {
                // The lasso ends on any button release, and the selection it made stays.
                m_lassoing = false;
                Redraw();
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // These keys are claimed as input keys, so the form does not use them to move focus.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// Left, Right, Home and End move the active item and select it; with shift the selection
        /// reaches from the anchor to it. Other keys (Delete among them) are left to the KeyDown
        /// handlers.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // With no active item, the active group is used and the index starts at -1. Left and
            // Right then both go to the first item.
            Group group = m_activeItem != null ? GroupOf(m_activeItem) : m_activeGroup;
            if (group == null || group.Items.Count == 0)
            {
                return;
            }
            int index = m_activeItem != null ? group.Items.IndexOf(m_activeItem) : -1;
            switch (e.KeyCode)
            {
                case Keys.Left: index = Math.Max(0, index - 1); break;
                case Keys.Right: index = Math.Min(group.Items.Count - 1, index + 1); break;
                case Keys.Home: index = 0; break;
                case Keys.End: index = group.Items.Count - 1; break;
                default: return;
            }
            Item item = group.Items[index];
            // Shift extends the selection from the anchor without moving it. Otherwise the new
            // item becomes the single selection and the new anchor.
            if (e.Shift && m_anchorItem != null && GroupOf(m_anchorItem) == group)
            {
                ChangeSelection(group, Range(group, m_anchorItem, item));
            }
            else
            {
                ChangeSelection(group, new List<Item>(new Item[] { item }));
                m_anchorItem = item;
            }
            SetActive(group, item);
            ScrollToActiveItem();
            // Only the four navigation keys reach this line, so only they are marked handled.
            e.Handled = true;
        }

        #endregion

        #region Helpers

        private Point ToContent(Point client)
        {
            // Only the vertical axis scrolls, so x needs no shift.
            return new Point(client.X, client.Y + m_scrollY);
        }

        private Rectangle LassoRectangle
        {
            get
            {
                return Rectangle.FromLTRB(Math.Min(m_lassoStart.X, m_lassoEnd.X), Math.Min(m_lassoStart.Y, m_lassoEnd.Y),
                                          Math.Max(m_lassoStart.X, m_lassoEnd.X), Math.Max(m_lassoStart.Y, m_lassoEnd.Y));
            }
        }

        private Group FindGroup(TGroupId groupId)
        {
            foreach (Group group in m_groups)
            {
                if (group.Id.Equals(groupId))
                {
                    return group;
                }
            }
            return null;
        }

        private Item FindItem(TItemId itemId, out Group owner)
        {
            // A copy with the active group put in front, so that group is searched first. It
            // appears twice, which only repeats a search that already failed.
            List<Group> groups = new List<Group>(m_groups);
            if (m_activeGroup != null)
            {
                groups.Insert(0, m_activeGroup);
            }
            foreach (Group group in groups)
            {
                foreach (Item item in group.Items)
                {
                    if (item.Id.Equals(itemId))
                    {
                        owner = group;
                        return item;
                    }
                }
            }
            owner = null;
            return null;
        }

        private Group GroupOf(Item item)
        {
            foreach (Group group in m_groups)
            {
                // A null item matches no group.
                if (item != null && group.Items.Contains(item))
                {
                    return group;
                }
            }
            return null;
        }

        private Item ItemAt(Point p, out Group owner)
        {
            foreach (Group group in m_groups)
            {
                foreach (Item item in group.Items)
                {
                    // The first hit in display order wins. The gaps between cells hit nothing, so
                    // a press there starts a lasso.
                    if (Rectangle.Union(item.Bounds, item.CaptionBounds).Contains(p))
                    {
                        owner = group;
                        return item;
                    }
                }
            }
            owner = null;
            return null;
        }

        /// <summary>
        /// The index of the first item that the point lies before, in reading order: a point above
        /// the item's row, or on its row left of its middle. Past every item it is the item count.
        /// </summary>
        private int InsertIndexAt(Group group, Point p)
        {
            if (group == null)
            {
                return -1;
            }
            // Half the vertical separator widens each row's band, so a gap between rows belongs to
            // the nearer row.
            int halfGap = m_itemSeparatorSize.Height / 2;
            for (int i = 0; i < group.Items.Count; i++)
            {
                Rectangle r = group.Items[i].Bounds;
                // Example with defaults: items at left 10 and 120 on one row. A point at x 150 on
                // that row is right of the first item's middle, 60, but left of the second's, 170,
                // so the index is 1.
                if (p.Y < r.Top - halfGap
                    || (p.Y <= r.Bottom + m_itemCaptionHeight + halfGap && p.X < r.Left + r.Width / 2))
                {
                    return i;
                }
            }
            return group.Items.Count;
        }

        private List<Item> SelectedItems(Group group)
        {
            List<Item> selection = new List<Item>();
            if (group != null)
            {
                foreach (Item item in group.Items)
                {
                    if (item.Selected)
                    {
                        selection.Add(item);
                    }
                }
            }
            return selection;
        }

        private static List<Item> Range(Group group, Item from, Item to)
        {
            int first = group.Items.IndexOf(from);
            int last = group.Items.IndexOf(to);
            // Works in either direction: an anchor at 5 and an item at 2 give GetRange(2, 4),
            // items 2 to 5. Both items must be in the group; callers check this with GroupOf.
            return group.Items.GetRange(Math.Min(first, last), Math.Abs(last - first) + 1);
        }

        /// <summary>
        /// Makes the given items of the group the selection (items of other groups are deselected)
        /// and reports what was deselected and what was selected.
        /// </summary>
        private void ChangeSelection(Group group, ICollection<Item> selection)
        {
            List<TItemId> selected = new List<TItemId>();
            List<TItemId> deselected = new List<TItemId>();
            foreach (Group g in m_groups)
            {
                foreach (Item item in g.Items)
                {
                    // Every item outside the given group ends up deselected, and a null group
                    // deselects everything.
                    bool select = g == group && selection.Contains(item);
                    if (select != item.Selected)
                    {
                        item.Selected = select;
                        (select ? selected : deselected).Add(item.Id);
                    }
                }
            }
            Redraw();
            // Deselected ids are reported before selected ones. Each event holds only the items
            // whose flag changed, and an empty list raises nothing.
            if (deselected.Count > 0 && ItemsDeselected != null)
            {
                ItemsDeselected(this, new ItemsEventArgs(deselected));
            }
            if (selected.Count > 0 && ItemsSelected != null)
            {
                ItemsSelected(this, new ItemsEventArgs(selected));
            }
        }

        private void SetActive(Group group, Item item)
        {
            // No event when the same item is made active again.
            if (item == m_activeItem)
            {
                return;
            }
            m_activeItem = item;
            Redraw();
            if (ActiveItemChanged != null)
            {
                ActiveItemChanged(this, new ItemEventArgs(group == null ? null : group.Id, item == null ? null : item.Id));
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The brushes and string formats were created by the control. The fonts are not
                // disposed here; at first they are the control's own Font.
                m_groupCaptionBrush.Dispose();
                m_itemCaptionBrush.Dispose();
                m_itemCaptionBrushInActiveGroup.Dispose();
                m_groupCaptionFormat.Dispose();
                m_itemCaptionFormat.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
