/*
 * Computes grid frames for a list of item view models and tracks which of them fall inside a
 * scrolling viewport. NewItems builds one LayoutItemAttributes per item. LayoutItems then gives
 * each a frame from the view size, insets, spacing and column count, and sets the overall content
 * size. ItemsInRect is called as the viewport moves: it keeps a persistent visible list and
 * records entries entering or leaving it in the added and removed lists, which grow until the
 * caller clears them with the Reset methods. ItemsInRect tests the stored frames, so LayoutItems
 * must run first for its results to mean anything.
 */
using System;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.ViewModels.Content;
using Generic = System.Collections.Generic;
using Drawing = System.Drawing;
using Structs = ZendaLio.Portable.Structs;

namespace ZendaLio.Portable.ViewModels
{
    public class LayoutAttributes
    {
        private bool _isLastPage = false;
        private LayoutType _listLayout;
        private bool _forceUpdate = false;
        private bool _staggered = false;
        private bool _layoutHasHero = false;
        private System.Collections.ObjectModel.ObservableCollection<ListItemViewModel> _items = new System.Collections.ObjectModel.ObservableCollection<ListItemViewModel>();
        private Generic.List<LayoutItemAttributes> _layoutItemAttributes = new Generic.List<LayoutItemAttributes>();
        /// <summary>
        /// _visibleItems is the live list returned by ItemsInRect; the removed and added lists
        /// collect changes to it between resets.
        /// </summary>
        private Generic.List<LayoutItemAttributes> _visibleItems = new Generic.List<LayoutItemAttributes>();
        private Generic.List<LayoutItemAttributes> _removedItems = new Generic.List<LayoutItemAttributes>();
        private Generic.List<LayoutItemAttributes> _addedItems = new Generic.List<LayoutItemAttributes>();
        /// <summary>
        /// Viewport passed on the previous ItemsInRect call; the change in its Y gives the scroll
        /// direction.
        /// </summary>
        private Drawing.RectangleF _previousVisibleRect = new Drawing.RectangleF(0f, 0f, 0f, 0f);
        private Drawing.Size _viewFrameSize = new Drawing.Size(0, 0);
        private Drawing.Size _layoutContentSize = new Drawing.Size(0, 0);
        private Structs.EdgeInset _edgeInset = new Structs.EdgeInset(0f, 0f, 0f, 0f);
        private int _rowSpacing = 1;
        private int _columnSpacing = 1;
        /// <summary>
        /// Must be at least 1, because LayoutItems divides by it and takes each cell's position
        /// modulo it.
        /// </summary>
        private int _columns = 1;
        /// <summary>
        /// Item height as a fraction of item width.
        /// </summary>
        private double _heightMultiplier = 0.75f;

        public LayoutAttributes() { }

        /// <summary>
        /// Rebuilds the attributes from scratch with indexes matching collection order; frames are
        /// placeholders until LayoutItems runs. Visible entries are moved to the removed list;
        /// the added list is left untouched.
        /// </summary>
        public void NewItems(System.Collections.ObjectModel.ObservableCollection<ListItemViewModel> newItems)
        {
            if (_layoutItemAttributes.Count > 0)
            {
                // The list is cleared in place, so a reference obtained earlier through the
                // LayoutItemAttributes property sees the new entries.
                _layoutItemAttributes.Clear();
            }
            _removedItems.AddRange(_visibleItems);
            _visibleItems.Clear();

            int itemIndex = 0;
            foreach (ListItemViewModel item in newItems)
            {
                // Section is always 0 and the frame is a 100 by 100 placeholder; Index is the
                // position in newItems, which ItemsInRect uses as the item's identity.
                LayoutItemAttributes layoutItemAttributes = new LayoutItemAttributes(0, itemIndex, LayoutType.SmallList, new Drawing.RectangleF(0f, 0f, 100f, 100f), item);
                itemIndex++;
                _layoutItemAttributes.Add(layoutItemAttributes);
            }
        }

        public int ColumnSpacing
        {
            get { return _columnSpacing; }
            set { _columnSpacing = value; }
        }

        public int RowSpacing
        {
            get { return _rowSpacing; }
            set { _rowSpacing = value; }
        }

        public Structs.EdgeInset EdgeInset
        {
            get { return _edgeInset; }
            set { _edgeInset = value; }
        }

        public bool LayoutHasHero
        {
            get { return _layoutHasHero; }
            set { _layoutHasHero = value; }
        }

        public bool IsLastPage
        {
            get { return _isLastPage; }
            set { _isLastPage = value; }
        }

        public bool ForceUpdate
        {
            get { return _forceUpdate; }
            set { _forceUpdate = value; }
        }

        public Drawing.Size LayoutContentSize
        {
            get { return _layoutContentSize; }
            set { _layoutContentSize = value; }
        }

        public Drawing.Size ViewFrameSize
        {
            get { return _viewFrameSize; }
            set { _viewFrameSize = value; }
        }

        public int Columns
        {
            get { return _columns; }
            set { _columns = value; }
        }

        public double HeightMultiplier
        {
            get { return _heightMultiplier; }
            set { _heightMultiplier = value; }
        }

        public LayoutType ListLayout
        {
            get { return _listLayout; }
            set { _listLayout = value; }
        }

        public Generic.List<LayoutItemAttributes> LayoutItemAttributes
        {
            get { return _layoutItemAttributes; }
            // Replacing the list leaves the visible, added and removed lists untouched, so they
            // may still hold entries from the old list.
            set { _layoutItemAttributes = value; }
        }

        public Generic.List<LayoutItemAttributes> RemovedItems
        {
            get { return _removedItems; }
        }

        public Generic.List<LayoutItemAttributes> AddedItems
        {
            get { return _addedItems; }
        }

        public void ResetRemovedItems()
        {
            _removedItems.Clear();
        }


        public void ResetAddedItems()
        {
            _addedItems.Clear();
        }


        public void ResetAllItems()
        {
            ResetAddedItems();
            ResetRemovedItems();
        }

        /// <summary>
        /// Assigns every frame in order, filling rows left to right and starting a new row every
        /// Columns cells. It then sets LayoutContentSize to the view width by the lowest frame
        /// bottom plus the bottom inset.
        /// </summary>
        public void LayoutItems()
        {
            // Without a view size or items nothing changes, so frames and content size keep their
            // previous values.
            if (_viewFrameSize.Width <= 0 || _viewFrameSize.Height <= 0 || _layoutItemAttributes.Count == 0)
            {
                return;
            }

            double topOffset = _edgeInset.Top;
            double leftOffset = _edgeInset.Left;
            double rightOffset = _edgeInset.Right;
            double bottomOffset = _edgeInset.Bottom;

            // Example: width 320, no insets, 2 columns and spacing 1 give (320 - 1) / 2 = 159.5
            // wide and, with the 0.75 multiplier, 119.625 high.
            double itemWidth = (_viewFrameSize.Width - leftOffset - rightOffset - ((Columns - 1) * _columnSpacing)) / (float)_columns;
            double itemHeight = itemWidth * _heightMultiplier;

            double x = leftOffset;
            bool offset = true;
            double heroSectionYOffset = 0;
            double runningYOffset = 0;

            int itemIndex = 0;

            if (_layoutHasHero)
            {
                // Set hero cell
                float heroHeight = (_viewFrameSize.Width / 4) * 3;
                // The hero spans the full view width at the origin and ignores the insets. Its
                // height uses integer division, so width 322 gives 80 * 3 = 240. The grid then
                // starts at the top inset plus that height.
                _layoutItemAttributes[0].Frame = new Drawing.RectangleF(0f, 0f, _viewFrameSize.Width, heroHeight);
                heroSectionYOffset = heroHeight;
                runningYOffset = heroSectionYOffset;

                // The grid loop starts at index 1 so the hero is not placed twice.
                itemIndex += 1;
            }

            int i = 0;
            float heightToTest = 0f;
            for (int index = itemIndex; index < _layoutItemAttributes.Count; index++)
            {
                LayoutItemAttributes layoutItemAttributes = _layoutItemAttributes[index];

                // i counts grid cells only, so the hero does not shift the columns.
                int column = i % _columns;

                // Each new row moves down by one item height plus the row spacing; the first row
                // stays at the top inset.
                if (column == 0 && i != 0)
                {
                    topOffset += itemHeight + _rowSpacing;
                    runningYOffset = heroSectionYOffset;
                    offset = false;
                }
                else if (_staggered)
                {
                    offset = !offset;
                    if (offset)
                    {
                        runningYOffset = heroSectionYOffset + ((itemHeight + _rowSpacing) / 2f);
                    }
                    else
                    {
                        runningYOffset = heroSectionYOffset;
                    }
                }

                // Example: column 1 with left inset 0, width 159.5 and spacing 1 gives x = 160.5.
                x = leftOffset + (column * (itemWidth + _columnSpacing));
                layoutItemAttributes.Frame = new Drawing.RectangleF((float)x, (float)(topOffset + runningYOffset), (float)itemWidth, (float)itemHeight);

                // The lowest bottom seen sets the content height.
                if (heightToTest < layoutItemAttributes.Frame.Bottom)
                {
                    heightToTest = layoutItemAttributes.Frame.Bottom;
                }

                i++;
            }
            int viewHeight = (int)heightToTest + (int)bottomOffset;
            // While IsLastPage is false, 40 extra units of height are left below the items.
            if (!_isLastPage)
            {
                viewHeight += 40;
            }
            LayoutContentSize = new Drawing.Size(_viewFrameSize.Width, viewHeight);
        }

        /// <summary>
        /// Updates and returns the visible list for a viewport widened by 300 above and below.
        /// Entries that leave are moved to RemovedItems; entries that enter are appended to both
        /// the visible list and AddedItems. The returned list is the internal one, so later calls
        /// change it.
        /// </summary>
        public Generic.List<LayoutItemAttributes> ItemsInRect(Drawing.RectangleF rect)
        {
            // Returns the current visible list unchanged and does not record this rect as the
            // previous one.
            if (_viewFrameSize.Width <= 0 || _viewFrameSize.Height <= 0 || _layoutItemAttributes.Count == 0)
                return _visibleItems;

            // Positive when the viewport moved down since the last call, negative when it moved
            // up, zero when unchanged; the first call compares against Y 0.
            var visibleFrame = rect.Y - _previousVisibleRect.Y;

            _previousVisibleRect = rect;

            // Example: Y 1000 with height 500 becomes Y 700 with height 1100, bottom 1800. Y 100
            // clamps to 0, bottom 1100, so the margin below becomes 500.
            var newY = rect.Y - 300;

            if (newY < 0)
                newY = 0;

            rect = new Drawing.RectangleF(rect.X, newY, rect.Width, rect.Height + 600);


            if (_visibleItems.Count > 0)
            {
                // Moving down evicts entries whose bottom is at or above the widened top;
                // iterating backwards keeps x valid while removing.
                if (visibleFrame > 0) // increasing Y shift
                {
                    for (int x = _visibleItems.Count - 1; x >= 0; x--)
                    {
                        LayoutItemAttributes item = _visibleItems[x];
                        if ((int)item.Frame.Bottom <= (int)rect.Y)
                        {
                            _visibleItems.Remove(item);
                            _removedItems.Add(item);
                        }
                    }

                    // Removed entries are sorted by ascending Index after moving down and
                    // descending after moving up; the sort covers the whole list, including
                    // entries left from earlier calls.
                    if (_removedItems.Count > 0)
                    {
                        _removedItems.Sort((Generic.IComparer<LayoutItemAttributes>)Generic.Comparer<LayoutItemAttributes>.Create((x, y) => x.Index.CompareTo(y.Index)));
                    }
                }
                else if (visibleFrame < 0) // decreasing Y shift
                {
                    // Moving up evicts entries whose top is at or below the widened bottom.
                    for (int x = _visibleItems.Count - 1; x >= 0; x--)
                    {
                        LayoutItemAttributes item = _visibleItems[x];
                        if ((int)item.Frame.Top >= (int)rect.Bottom)
                        {
                            _visibleItems.Remove(item);
                            _removedItems.Add(item);
                        }
                    }

                    if (_removedItems.Count > 0)
                    {
                        _removedItems.Sort((Generic.IComparer<LayoutItemAttributes>)Generic.Comparer<LayoutItemAttributes>.Create((x, y) => y.Index.CompareTo(x.Index)));
                    }
                }
            }

            // Scan order follows the direction, so new entries are appended in ascending Index
            // when moving down or not moving, and in descending Index when moving up. With no
            // movement nothing is evicted, only added.
            if (this.LayoutItemAttributes.Count > 0)
            {
                if (visibleFrame > 0)
                {
                    for (int index = 0; index < this.LayoutItemAttributes.Count; index++)
                        CheckItemIndexInRect(rect, index);
                }
                else if (visibleFrame < 0)
                {
                    for (int index = this.LayoutItemAttributes.Count - 1; index >= 0; index--)
                        CheckItemIndexInRect(rect, index);
                }
                else
                {
                    for (int index = 0; index < this.LayoutItemAttributes.Count; index++)
                        CheckItemIndexInRect(rect, index);
                }
            }

            return _visibleItems;
        }

        /// <summary>
        /// Adds the entry at index to the visible and added lists when it overlaps visibleRect and
        /// no visible entry has the same Index. Coordinates are truncated to int first; a bottom
        /// equal to the rect top counts as outside, and a top equal to the rect bottom counts as
        /// inside.
        /// </summary>
        void CheckItemIndexInRect(Drawing.RectangleF visibleRect, int index)
        {
            LayoutItemAttributes itemAttributes = this.LayoutItemAttributes[index];
            if ((int)(itemAttributes.Frame.Y + itemAttributes.Frame.Height) > (int)visibleRect.Y)
            { //Items that are at least partially on screen
                if ((int)itemAttributes.Frame.Y <= (int)visibleRect.Bottom)
                { //Items that are at least partially on the screen
                    // A linear search by Index, so each check takes time proportional to the
                    // visible count.
                    bool itemExists = false;
                    foreach (LayoutItemAttributes existingItem in _visibleItems)
                    {
                        if (itemAttributes.Index == existingItem.Index)
                        {
                            itemExists = true;
                            break;
                        }
                    }
                    if (!itemExists)
                    {
                        _visibleItems.Add(itemAttributes);
                        _addedItems.Add(itemAttributes);
                    }
                }
            }
        }
    }
}
