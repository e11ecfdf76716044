/*
 * Holds the layout state of one list item: its section, its position index, its frame, the view
 * model it shows and a hero flag.
 */
using Drawing = System.Drawing;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.ViewModels.Content;

namespace ZendaLio.Portable.ViewModels
{
    public class LayoutItemAttributes
    {
        private int _section;
        private int _index;
        /// <summary>
        /// Set by the constructors, but no property exposes it.
        /// </summary>
        private LayoutType _type;
        private Drawing.RectangleF _frame;
        private bool _isHeroItem;
        private ListItemViewModel _layoutItem;

        public LayoutItemAttributes()
        {
            _section = 0;
            _index = 0;
            _type = LayoutType.SmallList;
            _frame = new Drawing.RectangleF(0, 0, 0, 0);
            _layoutItem = null;
            _isHeroItem = false;

        }

        public LayoutItemAttributes(int section, int index, LayoutType type, Drawing.RectangleF frame, ListItemViewModel item)
        {
            _section = section;
            _index = index;
            _type = type;
            // RectangleF is a struct, so later changes to the caller's rectangle do not reach this
            // frame.
            _frame = new Drawing.RectangleF(frame.X, frame.Y, frame.Width, frame.Height);
            _layoutItem = item;
            _isHeroItem = false;
        }

        public int Section
        {
            get { return _section; }
            set { _section = value; }
        }

        /// <summary>
        /// LayoutAttributes uses Index as the item's identity when checking duplicates and sorting.
        /// </summary>
        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }

        /// <summary>
        /// The getter returns a copy of the struct, so moving the item means assigning a whole new
        /// rectangle.
        /// </summary>
        public Drawing.RectangleF Frame
        {
            get { return _frame; }
            set { _frame = value; }
        }

        public ListItemViewModel Item
        {
            get { return _layoutItem; }
            set { _layoutItem = value; }
        }

        public bool IsHeroItem
        {
            get { return _isHeroItem; }
            set { _isHeroItem = value; }
        }
    }
}
